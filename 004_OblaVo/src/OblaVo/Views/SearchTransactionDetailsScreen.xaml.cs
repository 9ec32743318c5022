/*
 * Shows transaction search results. The constructor keeps the four search inputs and binds the
 * list to the view model's collection. Each time the page appears, it asks the view model to load
 * transactions, and the back button leaves the page.
 */
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchTransactionDetailsScreen : ContentPage
    {
        public string TransId;
        public string MobileNo;
        public string Fromdate;
        public string Tilldate;
        BBPSViewModel bbpssvm = new BBPSViewModel();
        public SearchTransactionDetailsScreen(string transId, string MobNo, string FrmDate, string ToDate)
        {
            
            InitializeComponent();
            TransId = transId;
            MobileNo = MobNo;
            Fromdate = FrmDate;
            Tilldate = ToDate;
            // Binding happens once here, before OnAppearing asks the view model to fill the
            // collection.
            TransactionDetailList.ItemsSource = bbpssvm.Transactiondetaillist_Data;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A transaction id takes priority and uses mode 1. A mobile number alone uses mode 2.
            // If both are empty, nothing is requested. The request repeats every time the page
            // reappears.
            if (!string.IsNullOrEmpty(TransId))
            {
                int status = 1;
                bbpssvm.GetTransactionsList(status, TransId, MobileNo, Fromdate, Tilldate);
            }
            else if (!string.IsNullOrEmpty(MobileNo))
            {
                int status = 2;
                bbpssvm.GetTransactionsList(status, TransId, MobileNo, Fromdate, Tilldate);
            }
        }
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Pops this page off the navigation stack to return to the previous screen.
            await Navigation.PopAsync();
        }
    }
}
