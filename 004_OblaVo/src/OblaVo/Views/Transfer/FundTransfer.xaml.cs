/*
 * Shows a fund transfer's result screen. The constructor plays a short sound, copies the transfer
 * details into fields, shows the amount and binds a MoneyTransferViewModel built from those
 * fields. The finish button pushes a new AppShell when the caller passed "loan", and otherwise
 * replaces the app's main page with one.
 */
using OblaVo.ViewModels;
using Plugin.SimpleAudioPlayer;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FundTransfer : ContentPage
    {
        public string FromAccNumber;
        public string BeneficaryName;
        public string BeneficaryAccNo;
        public string Ammount;
        public string txnType;
        public string Remarks;
        public string MmIdee;
        public string BenIfscCode;
        public string MobileNo;
        public string Prn;
        public string NA;
        private string redirectedFrom;

        public FundTransfer(string FromAccNo, string BenName, string BenAccNo, string Amount, string transactionType, string IFSC, string Remark, string RRN,string RedirectedFrom)

        {
            InitializeComponent();
            // On Android API level 35 or above, the page gets 50 units of bottom padding.
            if (Device.RuntimePlatform == "Android" && Convert.ToInt32(Android.OS.Build.VERSION.SdkInt) >= 35)
            {
                this.Padding = new Thickness(0, 0, 0, 50);
            }
            var audio = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            audio.Load("UPI_Mogo_3_sec.mp3");
            audio.Play();

            FromAccNumber = FromAccNo;
            BeneficaryName = BenName;
            BeneficaryAccNo = BenAccNo;
            Ammount = Amount;
            txnType = transactionType;
            BenIfscCode = IFSC;
            Remarks = Remark;
            redirectedFrom = RedirectedFrom;
            Prn = RRN;
            // The amount is shown as passed, so "500" displays as "₹500" with no formatting.
            Amt.Text = "₹" + Amount;
            InitializeScreen();
        }
        private void InitializeScreen()
        {
            // Reads the fields set in the constructor, so it must run after them.
            this.BindingContext = new MoneyTransferViewModel(FromAccNumber, BeneficaryName, BeneficaryAccNo, Ammount, txnType, BenIfscCode, Remarks, Prn, redirectedFrom);
        }


        async void FinButton_Clicked(System.Object sender, System.EventArgs e)
        {
            // The comparison is exact and case-sensitive, so "Loan" takes the else branch.
            if (redirectedFrom == "loan")
            {
                await Navigation.PushAsync(new AppShell());
            }
            else
            {
                Application.Current.MainPage = new AppShell();
            }
        }



    }
}
