/*
 * Builds a page from its compiled XAML, binds it to a view model that is handed the page itself,
 * and returns to the previous page when the back button is clicked.
 */
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RateOfIntrestDeposit : ContentPage
    {
        public RateOfIntrestDeposit()
        {
            InitializeComponent();
            InitializeScreen();

        }

        private void InitializeScreen()
        {
            this.BindingContext = new RateofInterestDepositViewModel(this);
        }
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Removes this page from the navigation stack.
            await Navigation.PopAsync();
        }

    }
}
