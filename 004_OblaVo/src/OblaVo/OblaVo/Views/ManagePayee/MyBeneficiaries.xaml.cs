/*
 * Shows a list of beneficiaries taken from a static list on TransferPageViewModel, reloading it
 * each time the page appears. Both back paths set two static TransferPage flags before popping
 * this page.
 */
using PrineRo.Components;
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.ManagePayee
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyBeneficiaries : ContentPage
    {
        public MyBeneficiaries()
        {
            InitializeComponent();
            InitializeScreen();
        }
        private void InitializeScreen()
        {
            this.BindingContext = new MyBeneficiariesViewModel();
        }
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Flags are set before popping, so TransferPage can read them when it reappears.
            TransferPage.Back = true;
            TransferPage.firstappearance = false;
            await this.Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            TransferPage.Back = true;
            TransferPage.firstappearance = false;
            Navigation.PopAsync();
            // Returning true stops the default back handling, since the page is already popped
            // above.
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Reassigned on every appearance, so the list reflects the shared static collection at
            // that moment.
            beneficiarylist.ItemsSource = TransferPageViewModel.BenePayeeList;
        }
    }
}
