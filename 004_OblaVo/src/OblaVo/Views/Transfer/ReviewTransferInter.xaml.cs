/*
 * Shows the details of an inter-bank transfer for review and hands them to a confirmation popup.
 * The constructor stores the entered values, finds the source account's MMID in the logged-in
 * user's account list and binds a view model built from the same account data. OnAppearing copies
 * the stored values into the page's labels, formatting the amount as Indian currency. Confirming
 * opens the popup modally with all transfer values; the back button pops this page.
 */
using System;
using PrineRo.Popup;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ElveTro.Models;
using System.Globalization;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewTransferInter : ContentPage
    {
        public string AccountNo;
        public string BeneAccNo;
        public string Amount;
        public string Remark;
        public string BeneName;
        public string MMID;
        public string TotalBalance;
        public string IFSCNO;
        FResponse fresponse;
        ResponseStatus response;
        string TPIN;

        public ReviewTransferInter(string AccNo, string BenName, string BenAccNo, string ifsc, string Amt, string Remarks, string TotalBal, string AccType,string tpin)
        {
            InitializeComponent();

            var login = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse;

            AccountNo = AccNo;
            AccountNumber.Text = AccNo;
            BeneAccNo = BenAccNo;
            Amount = Amt;
            Remark = Remarks;
            BeneName = BenName;
            TotalBalance = TotalBal;
            IFSCNO = ifsc;
            acctype.Text = AccType;
            TPIN = tpin;

            // Checks every account of the logged-in user. If several match, the last one's MMID
            // wins; if none matches, MMID stays null and is passed that way to the popup.
            foreach (var item in login.AccountDetailslst)
            {
                if (item.PrdAcctId15Digit == AccountNo)
                {
                    MMID = item.Mmid;
                }

            }

            InitializewPage();
        }



        void InitializewPage()
        {
            // Reads AccountNo, TotalBalance and acctype.Text, so this must run after the
            // constructor has assigned them.
            this.BindingContext = new OblaVo.ViewModels.InterBankTransferViewModel(AccountNo, TotalBalance, acctype.Text);
        }

        async void ConfirmClicked(System.Object sender, System.EventArgs e)
        {
            // Arguments are positional, so their order must match the popup constructor's
            // parameters. The final false opens the popup without animation.
            await Navigation.PushModalAsync(new SetPrimaryAccPopup(

                                                         BeneName,
                                                         "avatar.png",
                                                         "Proceed",
                                                         AccountNo,
                                                         BeneAccNo,
                                                         Amount,
                                                         Remark,
                                                         MMID,
                                                         IFSCNO,
                                                         "",
                                                         "INTER",
                                                         TPIN,
                                                         "",
                                                         "imps"), false);

        }

        async void Backbutton_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Labels are refilled on every appearance, so the date shows the time of the latest
        /// appearance, formatted in the device's current culture.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            accountno.LabelBold = BeneAccNo;
            beneName.LabelBold = BeneName;
            amount.LabelBold = method(Amount);
            ifscNo.LabelBold = IFSCNO;
            date.LabelBold = DateTime.Now.ToString();
            remarks.LabelBold = Remark;
            fromaccountno.LabelBold = AccountNo;
        }

        /// <summary>
        /// Parses with invariant culture, so "1500.5" gives 1500.5, which hi-IN formats as rupees
        /// with two decimals. Text that fails to parse, such as "abc", falls back to "₹abc".
        /// </summary>
        public string method(string amount)
        {
            string currency = "";
            try
            {
                var amt = Decimal.Parse(amount, CultureInfo.InvariantCulture);

               currency = String.Format(new CultureInfo("hi-IN"), "{0:c}", amt);
            }
            catch (Exception ex)
            {
                currency = "₹" + amount.ToString();

                ex.ToString();
            }

            return currency;
        }

    }
}
