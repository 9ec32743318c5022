/*
 * Xamarin.Forms page listing payees; the constructor loads the XAML and sets a
 * ManageBeneNeftRtgsViewModel as binding context, while the list itself is filled from a static
 * MyBeneficiariesViewModel collection each time the page appears.
 */
using System;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.ManagePayee
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewBeneNeftRtgs : ContentPage
    {
        public ViewBeneNeftRtgs()
        {
            InitializeComponent();
            InitializeScreen();
        }
        #region Design
        private void InitializeScreen()
        {
            BindingContext = new ManageBeneNeftRtgsViewModel();
        }
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
            
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Assigned on every appearance, so returning to this page shows the shared list's
            // current contents rather than the binding context's.
            beneficiarylist.ItemsSource=MyBeneficiariesViewModel.A2ADetailPayeeList;
           
        }
        #endregion
    }
}
