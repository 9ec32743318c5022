/*
 * Moves funds from one of the user's accounts to another of their own accounts. The constructor
 * shows the source account and binds a view model built from it. Each time the page appears,
 * unless the static Backflag is set, the view model loads the other accounts and the picker is
 * filled from its static CreditAccountNumber list. A picker choice stores the account number in
 * the static toOwnAccNo, which the constructor resets to null. Both back paths set flags on
 * TransferPage before leaving.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.Views;
using PrineRo.FHttpClient.AppState;
using OblaVo.ViewModels;
using PrineRo.Components;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OwnAccountFundTransferScreen : ContentPage
    {
        public static bool Backflag= false;
        OblaVo.ViewModels.OwnAccountFundTransferViewModel ownAccountFundTransferViewModel;
        List<string> accountNumber = new List<string>();
        /// <summary>
        /// Static and shared beyond this instance; it stays null until the user picks an account in
        /// the picker.
        /// </summary>
        public static string toOwnAccNo;
        public OwnAccountFundTransferScreen(string accountnumber, string TotalBalanceLabel,string Accttype)
        {
            InitializeComponent();
            TransferPage.IsPayeeReg = false;
            AccountNumber.Text = accountnumber;
            toOwnAccNo = null;
            InitializeScreen(accountnumber, TotalBalanceLabel, Accttype);
            acctype.Text = Accttype;
        }
        void InitializeScreen(string accountnumber, string TotalBalanceLabel, string Accttype)
        {
            ownAccountFundTransferViewModel = new OwnAccountFundTransferViewModel(accountnumber, TotalBalanceLabel, Accttype, " ", "", "");
            BindingContext = ownAccountFundTransferViewModel;
        }
        protected override bool OnBackButtonPressed()
        {
            TransferPage.Back = true;
            TransferPage.firstappearance = false;
            // Returning false lets the default back navigation go ahead once the flags are set.
            return false;
        }
        private void Backbutton_Clicked(object sender, EventArgs e)
        {
            TransferPage.Back = true;
            TransferPage.firstappearance = false;
            Navigation.PopAsync();
        }
        private void accountlist_SelectedIndexchanged(object sender,EventArgs e)
        {
            // Keeps the text before the first "   (" separator, so "1002   (Savings)" gives
            // "1002"; an entry without that separator is kept whole.
            toOwnAccNo = accountlist.SelectedValue.Split("   (")[0];
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            accountNumber.Clear();
            // Skipped while Backflag is true, so the picker keeps whatever items it already has.
            if (!Backflag)
            {
                await ownAccountFundTransferViewModel.GetOwnAccounOtherThanTDA(AccountNumber.Text);

                if (OblaVo.ViewModels.OwnAccountFundTransferViewModel.CreditAccountNumber.Count > 0)
                {
                    accountlist.ItemsSource = OblaVo.ViewModels.OwnAccountFundTransferViewModel.CreditAccountNumber;
                }
                else
                {
                    PrineRo.Views.TransferPage.IsPayeeReg = false;

                    DisplayAlert(AppState.BankName, "No Linked Accounts Found", "OK");
                }
                // This runs after both branches, so IsPayeeReg ends true even when no accounts
                // were found.
                PrineRo.Views.TransferPage.IsPayeeReg = true;
                accountlist.IsEnabled = true;
            }
        }
    }
}
