/*
 * Binds the page to a mini-statement view model built from the account number given to the
 * constructor, and pops back to the previous page when the back button is clicked.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.CardController
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardTransactionsScreen : ContentPage
    {
        public CardTransactionsScreen(string accountnumber)
        {
            InitializeComponent();
            InitializeScreen(accountnumber);
        }

        private void InitializeScreen(string accountnumber)
        {
            BindingContext = new ViewModels.MiniStatementViewModel(accountnumber);
        }
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Pops this page off the navigation stack it was pushed onto.
            await Navigation.PopAsync();
        }
    }
}
