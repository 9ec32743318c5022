/*
 * Shows a review of a transfer between the logged-in customer's own accounts before it is
 * confirmed. The constructor stores the passed details, takes the source account's Mmid from the
 * login response and binds a view model. OnAppearing fills the review labels, and Confirm opens a
 * modal popup with the stored values. Both back paths set OwnAccountFundTransferScreen.Backflag
 * before the page is left.
 */
using ElveTro.Models;
using FinCommon;
using OblaVo.ViewModels;
using PrineRo;
using PrineRo.FHttpClient.AppState;
using Rg.Plugins.Popup.Services;
using System;
using System.Globalization;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.Popup;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewTransferOwnAccount : ContentPage
    {
        public string AccountNo;
        public string BeneAccNo;
        public string Amount;
        public string Remark;
        public string BeneName;
        public string MMID;
        public string TotalBalance;
        private FResponse fresponse;
        private ResponseStatus response;
        private string TPIN;
        public ReviewTransferOwnAccount(string AccNo, string BenAccNo, string Amt, string Remarks, string TotalBal, string Acctype,string tpin)
        {
            InitializeComponent();
            var loginResp = AppState.Current.LoginResponse;
            beneName.LabelBold =AppState.Current.LoginResponse.CustomerName;
            AccountNo = AccNo;
            AccountNumber.Text = AccNo;
            BeneAccNo = BenAccNo;
            Amount = Amt;
            TPIN = tpin;
            Remark = Remarks;
            // BeneName is read back from the label set just above, so the beneficiary name is
            // always the logged-in customer's own name.
            BeneName = beneName.LabelBold;
            acctype.Text = Acctype;
            // If several accounts match, the last match sets MMID; if none match, MMID stays null
            // and is passed on that way.
            foreach (var item in loginResp.AccountDetailslst)
            {
                if (item.PrdAcctId15Digit == AccountNo)
                {
                    MMID = item.Mmid;
                }
            }
            InitializeScreen(AccountNo, TotalBal, Acctype);
        }
        private void InitializeScreen(string accountNo, string totalBal, string AccType)
        {
            OwnAccountFundTransferViewModel own = new OwnAccountFundTransferViewModel(accountNo, totalBal, AccType," ","","");

            BindingContext = own;
        }
        private async void ConfirmClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new SetPrimaryAccPopup(BeneName, "avatar.png", "Proceed",AccountNo, BeneAccNo, Amount, Remark, MMID, "", "", "INTRA", TPIN, "", "within"), false);

        }

        /// <summary>
        /// Parses with the invariant culture and formats as hi-IN currency, so "1500.5" shows with
        /// a rupee sign and two decimals. If parsing fails, the raw text just gets a rupee prefix,
        /// so "abc" becomes "₹abc".
        /// </summary>
        private String method(string fare)
        {
            string result;
            try
            {
                decimal TicketFare = decimal.Parse(fare, CultureInfo.InvariantCulture);
                result = string.Format(new CultureInfo("hi-IN"), "{0:c}", TicketFare);
            }
            catch (Exception ex)
            {
                result = "₹" + fare.ToString();
                ex.ToString();
            }
            return result;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            accountno.LabelBold = BeneAccNo;
            beneName.LabelBold=AppState.Current.LoginResponse.CustomerName;
            amount.LabelBold = method(Amount);
            // Shows the time the page appears, which is refreshed on every appearance.
            date.LabelBold = DateTime.Now.ToString();
            remarks.LabelBold = Remark;
            fromaccountno.LabelBold = AccountNo;

        }
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Backflag is set before popping so the previous screen can see it when it reappears.
            OwnAccountFundTransferScreen.Backflag = true;
            await Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            OwnAccountFundTransferScreen.Backflag = true;
            return base.OnBackButtonPressed();
        }
    }
}
