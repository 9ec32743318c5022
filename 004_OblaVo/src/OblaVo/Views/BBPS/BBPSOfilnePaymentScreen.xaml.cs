/*
 * Sets up a bill payment page for one biller. The constructor copies the biller name, id and
 * customer parameters into this page and into static fields on BbpsDetailsScreen and
 * BBPSViewModel, then binds a BBPSViewModel. Each time the page appears, it clears the account
 * fields and refills the account list.
 */
using PrineRo.Components;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace OblaVo.Views.BBPS
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BBPSOfilnePaymentScreen : ContentPage
    {
        string biller_id;
        string BillerName;
        string confeeresp;
        string PaymentRefId;
        string PaymentRefIdnew;
        string billamount;
        public static string CustumParam;
        string detailsforreversal = "";
        string billAmtEnDisFlag = "";
        string AccNum = "", MMID = "";

        readonly BBPSViewModel bbpsvm = new BBPSViewModel();

        public BBPSOfilnePaymentScreen(string billername,string biller_id,string CustomerParameters)
        {
            InitializeComponent();
            // The chained assignment stores one value in both places, so the static keeps the
            // biller from the most recently built page.
            BillerName = BbpsDetailsScreen.billername = billername;
            this.biller_id = BbpsDetailsScreen.billerid = biller_id;
            CustumParam = BBPSViewModel.customerparameters_ = CustomerParameters;
            BBPSViewModel.addPayeeType = BilPaymentType.Direct.ToString();
            InitializePage();
        }


        private void InitializePage()
        {
            this.BindingContext = bbpsvm;
        }


        private void Backbutton_Clicked(object sender, EventArgs e)
        {
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            AccNum = "";
            MMID = "";
            // BindAccountNumber runs first, so the list gets whatever AccountsourceList_Data holds
            // after that call.
            bbpsvm.BindAccountNumber();
            accountlist.ItemsSource = bbpsvm.AccountsourceList_Data;
        }
    }
}
