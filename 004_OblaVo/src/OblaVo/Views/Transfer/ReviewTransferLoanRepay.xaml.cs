/*
 * Shows a review page for a loan repayment transfer before the user confirms it. The constructor
 * stores the source account, beneficiary account, amount, remark and PIN. It also looks up the
 * source account's MMID in the logged-in customer's account list and binds a view model.
 * OnAppearing then fills the labels and formats the amount as rupees. Confirm opens a modal popup
 * carrying these values, marked "INTRA" and "loan", and both back paths set
 * OwnAccountFundTransferScreen.Backflag before leaving.
 */
using System;
using System.Globalization;
using ElveTro.Models;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewTransferLoanRepay : ContentPage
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

        public ReviewTransferLoanRepay( string AccNo, string BenAccNo, string Amt, string Remarks, string TotalBal , string Acctype, string tpin)
        {
            InitializeComponent();

            var response = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse;
            
            beneName.LabelBold = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerName;

            AccountNo = AccNo;
            AccountNumber.Text = AccNo;
            BeneAccNo = BenAccNo;
            Amount = Amt;
            TPIN = tpin;

            Remark = Remarks;
            BeneName = beneName.LabelBold;
            acctype.Text = Acctype;

            // Matches on the 15-digit account id; if several accounts match, the last one's MMID
            // is kept, and if none match, MMID stays null.
            foreach (var model in response.AccountDetailslst)
            {
                if (model.PrdAcctId15Digit == AccountNo)
                {
                    MMID = model.Mmid;
                }
            }

            InitializeScreen(AccountNo, TotalBal, Acctype);
        }
        private void InitializeScreen(string accountNo, string totalBal, string AccType)
        {
            BindingContext = new OwnAccountFundTransferViewModel(accountNo, totalBal, AccType, " ","","");
        }

        private async void ConfirmClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new PrineRo.Popup.SetPrimaryAccPopup(BeneName, "avatar.png", "Proceed", AccountNo, BeneAccNo, Amount, Remark, MMID, "", "", "INTRA", TPIN,"", "loan"), false);
        }

        private string method(string fare)
        {
            string temp;
            try
            {
                // Invariant culture makes "1500.5" parse with a dot as the decimal separator
                // whatever the device locale is, and hi-IN then renders it as rupee currency with
                // Indian digit grouping.
                decimal amount = decimal.Parse(fare, CultureInfo.InvariantCulture);
                temp = string.Format(new CultureInfo("hi-IN"), "{0:c}", amount);
            }
            catch (Exception caught)
            {
                // Text that fails to parse, such as "abc", is shown as it stands after a rupee
                // sign.
                temp = "₹" + fare.ToString();
                caught.ToString();
            }
            return temp;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            accountno.LabelBold = BeneAccNo;
            beneName.LabelBold = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerName;
            amount.LabelBold = method(Amount);
            date.LabelBold = DateTime.Now.ToString();
            remarks.LabelBold = Remark;
            fromaccountno.LabelBold = AccountNo;
        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // The flag is set before the pop, so it is already true when the previous page
            // resumes.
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
