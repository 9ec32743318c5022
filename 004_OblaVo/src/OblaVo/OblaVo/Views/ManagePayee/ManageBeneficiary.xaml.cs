/*
 * Shows the user's payees on a page bound to its own TransferPageViewModel. Each time the page
 * appears, a loading overlay covers it while the view model fetches the payee list; the page then
 * stores that result and the view model's payee collections in static fields that other code can
 * read. The back button pops the page.
 */
using PrineRo.Components;
using OblaVo.ViewModels;
using System;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.ManagePayee
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageBeneficiary : ContentPage
    {
        /// <summary>
        /// Static flag shared by every instance, set to true after a payee load finishes in
        /// OnAppearing.
        /// </summary>
        public static bool managebenepage;
        public static ObservableCollection<string> PayeeList = new ObservableCollection<string>();
        public static ObservableCollection<BeneficiaryList> A2ADetailPayeeList =
        new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<BeneficiaryList> P2ADetailPayeeList =
        new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<BeneficiaryList> P2PDetailPayeeList =
        new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<string> P2APayeeListNames = new ObservableCollection<string>();
        public static ObservableCollection<string> A2APayeeListNames = new ObservableCollection<string>();
        public static ObservableCollection<string> P2PPayeeListNames = new ObservableCollection<string>();
        /// <summary>
        /// Created with the field, so it already exists when the constructor's InitializeScreen
        /// makes it the binding context.
        /// </summary>
        TransferPageViewModel tpvm = new TransferPageViewModel(false);

        public ManageBeneficiary()
        {
            InitializeComponent();
            InitializeScreen();
        }

        private void InitializeScreen()
        {
            BindingContext = tpvm;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The await keeps the UI thread free while the payee list loads.
            UserDialogs.Instance.ShowLoading("");
            PayeeList = await tpvm.GetPayeeList();
            UserDialogs.Instance.HideLoading();
            
                managebenepage=true;
            
            // These are read only after GetPayeeList has returned.
            A2ADetailPayeeList = tpvm.A2APayeeList;
            P2ADetailPayeeList = tpvm.P2APayeeList;
            P2APayeeListNames = tpvm.P2AList;
            A2APayeeListNames = tpvm.A2AList;
        }

        private async void backbutton_Clicked(object sender, EventArgs e)
        {
            // Removes this page from the navigation stack.
            await Navigation.PopAsync();
        }
    }
}
