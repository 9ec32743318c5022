/*
 * Shows a read-only review of an RTGS transfer before the user confirms it. The constructor stores
 * the transfer details and fills two labels. It looks up the source account's MMID in the
 * logged-in user's account list and binds an InterBankTransferViewModel. OnAppearing fills the
 * remaining labels and formats the amount as rupees. The confirm button opens a modal popup that
 * carries all stored values, with "RTGS" as the transfer type.
 */
using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using OblaVo.ViewModels;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewTransferRTGS : ContentPage
    {
        public string AccountNo;
        public string BeneAccNo;
        public string Amount;
        public string Remark;
        public String BeneName;
        public string MMID;
        public string TotalBalance;
        public string IFSCNO;
        FResponse fresponse;
        FResponse fResponse;
        ResponseStatus response;
        FundTransferDto fundtransferresponse;
        string TPIN;
        private string Address;
        public ReviewTransferRTGS(string AccNo, string BenName, string BenAccNo, string ifsc, string Amt, string Remarks, string TotalBal,string AccType, string tpin, string address)
        {
            InitializeComponent();
            FSwitchLoginValidationsResponse loginResponse = AppState.Current.LoginResponse;
            AccountNo = AccNo;
            AccountNumber.Text = AccNo;
            BeneAccNo = BenAccNo;
            Amount = Amt;
            Remark = Remarks;
            BeneName = BenName;
            TotalBalance = TotalBal;
            IFSCNO = ifsc;
            Address = address;
            acctype.Text = AccType;
            TPIN = tpin;
            // Matches on PrdAcctId15Digit; when several entries match, the last one wins, and when
            // none match, MMID stays null and reaches the popup as null.
            foreach (ElveTro.Models.FSwitchValidationAccountDetails item in loginResponse.AccountDetailslst)
            {
                if (item.PrdAcctId15Digit == AccountNo)
                {
                    MMID = item.Mmid;
                }
            }

            InitializewPage();
        }
        private void InitializewPage()
        {
            // acctype.Text was already set in the constructor, so the view model receives the
            // account type passed in.
            BindingContext = new InterBankTransferViewModel(AccountNo,TotalBalance,acctype.Text);
        }

        private async void ConfirmClicked(object sender, EventArgs e)
        {
            await Application.Current.MainPage.Navigation.PushModalAsync(new PrineRo.Popup.SetPrimaryAccPopup(BeneName, "avatar.png", "Proceed", AccountNo, BeneAccNo, Amount, Remark, MMID, IFSCNO, "", "RTGS", TPIN, Address, "etgs"), false);
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            accountno.LabelBold = BeneAccNo;
            beneName.LabelBold = BeneName;
            amount.LabelBold = method(Amount);
            ifscNo.LabelBold = IFSCNO;
            // Shows the device's current time in the current culture's format, refreshed on each
            // appearance, not a time stored with the transfer.
            date.LabelBold = DateTime.Now.ToString();
            remarks.LabelBold = Remark;
            fromaccountno.LabelBold = AccountNo;
        }
        public string method(string amount)
        {
            string result;
            try
            {
                // Invariant culture makes "." the decimal separator whatever the device culture
                // is.
                decimal transferamount = decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture);
                // The hi-IN culture supplies the rupee symbol and that culture's digit grouping
                // for the formatted amount.
                result = string.Format(new CultureInfo("hi-IN"), "{0:c}", transferamount);
            }
            catch (Exception ex)
            {
                // Non-numeric input such as "abc" falls back to the raw text prefixed with the
                // rupee sign.
                result = "₹" + amount.ToString();
                ex.ToString();
            }
            return result;
        }
    }
}
