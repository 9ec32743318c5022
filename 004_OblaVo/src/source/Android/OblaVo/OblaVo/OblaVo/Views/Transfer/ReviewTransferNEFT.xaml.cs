/*
 * Shows a read-only review screen for an NEFT transfer. The constructor stores the details passed
 * in and finds the source account's MMID in the logged-in user's account list. OnAppearing copies
 * these values into the page's labels, with the amount shown in currency form. The confirm button
 * opens a modal popup that receives the same values, and the back button pops this page.
 */
using System;
using System.Globalization;
using ElveTro.Models;
using PrineRo.Popup;
using Rg.Plugins.Popup.Extensions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewTransferNEFT : ContentPage
    {
        public string AccountNo, BeneAccNo, Amount, Remark, BeneName, MMID, TotalBalance, IFSCNO;
        FResponse fresponse;
        FResponse fResponse;
        ResponseStatus response;
        FundTransferDto fundtransferresponse;
        private string TPIN, Address;

        public ReviewTransferNEFT(string AccNo, string BenName, string BenAccNo, string ifsc, string Amt, string Remarks, string TotalBal, string AccType, string tpin, string address)
        {
            this.InitializeComponent();
            var result = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse;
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
            // Matching is by 15-digit account id. If several accounts match, the last one's MMID
            // is kept; if none match, MMID stays unset.
            foreach (var item in result.AccountDetailslst)
            {
                if(item.PrdAcctId15Digit==AccountNo)
                {
                    MMID = item.Mmid;
                }
            }

            InitializewPage();
        }

        private void InitializewPage()
        {
        }

        private async void ConfirmClicked(object sender, EventArgs e)
        {
            // The popup gets the stored fields in this order, with a fixed empty string and the
            // fixed "NEFT" and "neft" labels. The false argument opens it without animation.
            await Application.Current.MainPage.Navigation.PushModalAsync(new SetPrimaryAccPopup(BeneName,
            "ProfileImage.png", "Proceed", AccountNo, BeneAccNo, Amount, Remark, MMID, IFSCNO, "", "NEFT", TPIN, Address,"neft"), false);
        }
       

        private async void Backbutton_Clicked(object sender, EventArgs e) => await Navigation.PopAsync();

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            accountno.LabelBold = BeneAccNo;
            beneName.LabelBold = BeneName;

            amount.LabelBold = method(Amount);

            ifscNo.LabelBold = IFSCNO;
            // This is the device's current time when the page appears, in the default culture's
            // format.
            date.LabelBold = DateTime.Now.ToString();
            remarks.LabelBold = Remark;

            fromaccountno.LabelBold = AccountNo;
        }
        /// <summary>
        /// The amount is parsed with invariant culture, so "1500.50" is read as fifteen hundred and
        /// is then formatted with the hi-IN currency pattern. Text that fails to parse, such as
        /// "abc", falls back to "₹abc".
        /// </summary>
        public string method(string amount)
        {
            string formattedValue;

            try
            {
                decimal value = decimal.Parse(amount.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                CultureInfo indianCulture = new CultureInfo("hi-IN");
                formattedValue = string.Format(indianCulture, "{0:c}", value);
            }
            catch (Exception ex)
            {
                formattedValue = '₹' + amount.ToString();
                ex.ToString();
            }
            return formattedValue;
        }
    }
}
