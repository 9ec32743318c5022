/*
 * Shows the transfer screen, binds it to a TransferPageViewModel, and on each appearance (unless
 * Back is set) loads payee data through the view model. The loaded collections are copied into
 * static fields, so they stay shared across page instances and are replaced on each reload. A
 * loading dialog covers the fetch, and tapping the gesture target pushes a TransferMode page.
 */
using System;
using System.Collections.ObjectModel;
using PrineRo.Components;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.Helpers;
using Rg.Plugins.Popup.Services;
using OblaVo.ViewModels;
using OblaVo.Views.ManagePayee;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransferPage : ContentPage
    {
        
        public static bool IsPayeeReg = false;
        public static bool Back;
        /// <summary>
        /// Static payee collections are reassigned from the view model in OnAppearing, so they hold
        /// whatever the latest load produced.
        /// </summary>
        public static ObservableCollection<string> PayeeList = new ObservableCollection<string>();
        public static ObservableCollection<BeneficiaryList> A2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<BeneficiaryList> P2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<string> P2APayeeListNames = new ObservableCollection<string>();
        public static ObservableCollection<string> A2APayeeListNames = new ObservableCollection<string>();

       

        /// <summary>
        /// Created at field initialization, before the constructor runs, so it already exists when
        /// InitializeScreen assigns it as BindingContext.
        /// </summary>
        TransferPageViewModel tpvm = new TransferPageViewModel(false);

        public bool flag;
        public static bool firstappearance;

        public TransferPage()
        {
            InitializeComponent();
            // Resetting both statics here means the first OnAppearing after construction reloads
            // payees and binds the account list.
            Back = false;
            firstappearance = true;
            InitializeScreen();
           
        }

        private void InitializeScreen()
        {          
            BindingContext = tpvm;
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            if (PopupNavigation.Instance.PopupStack.Count != 0)
            {
                for (int i = 0; i <= PopupNavigation.Instance.PopupStack.Count; i++)
                {
                    PopupNavigation.Instance.PopAsync();
                }
            }
            // Returning false lets the default back navigation proceed after open popups are
            // dismissed.
            return false;
        }

       

        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            await Navigation.PushAsync(new TransferMode());
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (!Back)
            {
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading("");
                PayeeList = await tpvm.GetPayeeList();
                bool managebenepage = ManageBeneficiary.managebenepage;
                A2ADetailPayeeList = tpvm.A2APayeeList;
                P2ADetailPayeeList = tpvm.P2APayeeList;
                P2APayeeListNames = tpvm.P2AList;
                A2APayeeListNames = tpvm.A2AList;
                // The account list source and the static flagg reset only happen while
                // firstappearance is true.
                if (firstappearance)
                {
                    TransferPageViewModel.flagg = false;
                    accountlist.ItemsSource = tpvm.AccountsourceList_Data;
                }
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
            }
        }


    }
}
