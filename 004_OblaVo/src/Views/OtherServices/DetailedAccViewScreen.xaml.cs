/*
 * Displays one account's core-banking details on a page and lets the user share its name, number
 * and IFSC code through the platform share sheet. The details object comes either from the caller
 * or from static responses cached by the operating or loan account tabs, chosen by a shared
 * AppState flag. OnAppearing copies its fields into labels, formatting balance and open date. The
 * shared AppState.PDFPage flag is raised when sharing starts and cleared when the page disappears.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms.Xaml;
using System.Xml.Serialization;
using OblaVo.ViewModels;
using OblaVo.Views.AccountSummery;

namespace OblaVo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailedAccViewScreen : ContentPage
    {
        CbsCustApiDetailsResponse accdetails;
        public string accountnumber;
        /// <summary>
        /// Used when the caller already holds the response; the title bar is shown and the login
        /// customer number fills cifid until OnAppearing replaces it.
        /// </summary>
        public DetailedAccViewScreen(CbsCustApiDetailsResponse customerProfiles,string AccNumber)
        {
            InitializeComponent();
            btn.Text = "Share Details";
            accountnumber = AccNumber;
            accdetails = customerProfiles;
            titlestack.IsVisible = true;
            FDRDOptionsViewModel.DontCallAPIFlag = "0";
            cifid.Text = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber;

        }

        /// <summary>
        /// Reads the account number and source from static AppState; if SavingAccountView matches
        /// neither value, accdetails stays null and OnAppearing's first field read throws into its
        /// catch.
        /// </summary>
        public DetailedAccViewScreen()
        {
            InitializeComponent();
            titlestack.IsVisible = false;
            btn.Text = "Share Details";

            accountnumber = PrineRo.FHttpClient.AppState.AppState.AccNumber;
            if (PrineRo.FHttpClient.AppState.AppState.SavingAccountView == "FromOperatingTab")
            {
                accdetails = SavingAccountTab.cbsresponse;
            }
            else if (PrineRo.FHttpClient.AppState.AppState.SavingAccountView == "FromLoanTab")
            {
                accdetails = LoanAccountTab.cbsresponse;
            }

            FDRDOptionsViewModel.DontCallAPIFlag = "0";
            cifid.Text = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber;
        }
        async void backbutton_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }

        void Downloadpdf_Tapped(System.Object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Parses with invariant culture, then formats as hi-IN currency, so "1234567.5" gives the
        /// rupee sign with Indian grouping, 12,34,567.50. Unparsable text such as "N/A" falls back
        /// to "₹N/A".
        /// </summary>
        private string method(string fare)
        {
            string price;
            try
            {
                decimal y = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                price = String.Format(new System.Globalization.CultureInfo("hi-IN"), "{0:c}", y);
            }
            catch (Exception ex)
            {
                price = "₹" + fare.ToString();
                ex.ToString();
            }

            return price;
        }

        /// <summary>
        /// Expects a yyyyMMdd string and rearranges it to dd/MM/yyyy; input shorter than eight
        /// characters makes Substring throw.
        /// </summary>
        public string ConvertDate(string Date)

        {
            string year = Date.Substring(0, 4);

            string month = Date.Substring(4, 2);

            string day = Date.Substring(6, 2);


            return day + "/" + month + "/" + year;

        }
        /// <summary>
        /// Labels are filled in order, so an exception on one field leaves all later labels unset;
        /// both paths hide the loader so it never stays on screen.
        /// </summary>
        protected async override void OnAppearing()
        {
            try
            {
                UserDialogs.Instance.ShowLoading(" ");
                accnumber.Text = accountnumber;
                // Overwrites the customer number set in the constructor with the id from the
                // account response.
                cifid.Text = accdetails.customerId;
                bal.Text = method(accdetails.Balance);
                AccountName.Text = accdetails.AccountName;
                AccountType.Text = accdetails.AccountType;
                AccountProduct.Text = accdetails.AccountProduct;
                AccountProduct.Text = accdetails.AccountProduct;
                AccountStatus.Text = accdetails.AccountStatus;
                ModeofOperationCode.Text = accdetails.ModeofOperationCode;
                AccountOpenDate.Text = ConvertDate(accdetails.AccountOpenDate);
                AccountSolID.Text = accdetails.AccountSolID.Trim();
                LienAmount.Text = accdetails.LienAmount;
                DrawingPower.Text = accdetails.DrawingPower;
                JointHolder1.Text = accdetails.JointHolder1;
                JointHolder2.Text = accdetails.JointHolder2;
                JointHolder3.Text = accdetails.JointHolder3;
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                ex.ToString();
            }
        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
        }

        private async void Button_Clicked_1(object sender, EventArgs e)
        {
            AppState.PDFPage = true;
            string accHolderName = AccountName.Text;
            string accountNumber1 = accountnumber;
            // Uses the untrimmed SolID, whereas the label shows the trimmed value.
            string ifscCode = "UBIN0CG" + accdetails.AccountSolID;

            string shareText = $"Customer Name : {accHolderName}\n" +
                             $"Account Number : {accountNumber1}\n" +
                             $"IFSC Code: {ifscCode}";
            await ShareText(shareText);
        }

        /// <summary>
        /// Clears the flag raised by the share button whenever the page leaves the screen.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            AppState.PDFPage = false;
        }


        public async Task ShareText(string text)
        { 
            await Share.RequestAsync(new ShareTextRequest { Text = text , Title = "Share your Account Details"});
        }
    }
}
