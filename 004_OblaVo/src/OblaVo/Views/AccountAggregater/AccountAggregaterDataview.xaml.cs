/*
 * Shows one loan account's details and starts repayments from them. The constructor fills the
 * customer labels from the shared app state and keeps the account number. OnAppearing then fetches
 * the loan record for that account, formats its amounts as rupee text, and binds the page to the
 * record. The two buttons read that stored record later, so they only see real data once
 * OnAppearing has finished loading it.
 */
using ElveTro.Models;
using PrineRo.Components;
using PrineRo.FHttpClient.AppState;
using OblaVo.ViewModels;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.AccountAggregater
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountAggregaterDataview : ContentPage
    {
        public string accountnumber;
        LoanviewViewModel loanview = new LoanviewViewModel();

        public LoanRecordList LoanDetailList = new LoanRecordList();
        public AccountAggregaterDataview()
        {
            InitializeComponent();
            // The account comes from the static app state when the page is built, so changing
            // AppState.AccNumber later does not affect this page.
            accountnumber = AppState.AccNumber;
            accname.Text = AppState.Current.LoginResponse.CustomerName;
            cifid.Text = AppState.Current.LoginResponse.CustomerNumber;
            accnumber.Text = AppState.AccNumber;
            // This resets a static flag that every LoanviewViewModel shares, each time this page
            // is created.
            LoanviewViewModel.DontCallAPIFlag = "0";
        }
        private async void backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
        private void Downloadpdf_Tapped(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Parses the text in the invariant culture and formats it as hi-IN currency, so
        /// "1234567.5" becomes "₹12,34,567.50". If parsing fails, the raw text is shown after a
        /// rupee sign instead.
        /// </summary>
        private string method(string fare)
        {
            string amt;
            try
            {
                decimal val = Decimal.Parse(fare, CultureInfo.InvariantCulture);
                CultureInfo hindi = new CultureInfo("hi-IN");
                amt = string.Format(hindi, "{0:c}", val);
            }
            catch (Exception ex)
            {
                amt = "" + "₹" + fare.ToString();

                ex.ToString();
            }
            return amt;
        }
        protected async override void OnAppearing()
        {
            try
            {
                // This runs on every appearance, including a return from the repayment page, so
                // the figures are fetched again each time. Any failure is swallowed and leaves the
                // labels as they were.
                LoanDetailList = await loanview.getloanDetails(accountnumber);
                priplammount1.Text = method(LoanDetailList.PricplAmt.ToString());
                RateOfInterest.Text = LoanDetailList.RateOfInterest.ToString("0.00") + "%";
                // A null ledger balance or overdue amount skips formatting and shows a fixed zero
                // amount.
                ledgeramount.Text = LoanDetailList.LedgerBalance == null ?
                          "₹ 0.00" : method(LoanDetailList.LedgerBalance.ToString());
                DisburseAmount.Text = method(LoanDetailList.DisburseAmount.ToString());
                EMIAmount.Text = method(LoanDetailList.EMIAmount.ToString());
                overDueAmount.Text = LoanDetailList.overDueAmount == null ? "₹ 0.00" :
                    method(LoanDetailList.overDueAmount.ToString());

                // Set after the labels, so XAML bindings read the loaded record.
                BindingContext = LoanDetailList;

            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }


        private async void Button_Clicked(object sender, EventArgs e)
        {
            // A zero EMI opens nothing.
            if (LoanDetailList.EMIAmount != 0)
            {
                if (!string.IsNullOrEmpty(LoanDetailList.LedgerBalance))
                {
                    // The repayment page takes the loan's balance as a debit (it negates it to the outstanding); this view's ledger balance is the outstanding.
                    await Navigation.PushAsync(new OblaVo.Views.Transfer.loanRepaymenttransfer(accountnumber, "-" + LoanDetailList.LedgerBalance, LoanDetailList.accountType, Convert.ToString(LoanDetailList.EMIAmount), fromNav: "loan", paymentType: ""));
                }
                else
                {
                    await Navigation.PushAsync(new OblaVo.Views.Transfer.loanRepaymenttransfer(accountnumber, null, LoanDetailList.accountType, Convert.ToString(LoanDetailList.EMIAmount), fromNav: "loan", paymentType: ""));
                }
            }
        }

        private async void overpay_Clicked(object sender, EventArgs e)
        {
            // The overdue string itself is passed as the amount to pay. An empty value opens
            // nothing.
            if(!string.IsNullOrEmpty(LoanDetailList.overDueAmount))
            {
                if (!string.IsNullOrEmpty(LoanDetailList.LedgerBalance))
                {
                    await Navigation.PushAsync(new OblaVo.Views.Transfer.loanRepaymenttransfer(accountnumber, "-" + LoanDetailList.LedgerBalance, LoanDetailList.accountType, LoanDetailList.overDueAmount, fromNav: "loan", paymentType: ""));
                }
                else
                {
                    await Navigation.PushAsync(new OblaVo.Views.Transfer.loanRepaymenttransfer(accountnumber, null, LoanDetailList.accountType, LoanDetailList.overDueAmount, fromNav: "loan", paymentType: ""));
                }
            }

        }
    }
}
