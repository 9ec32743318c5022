/*
 * Xamarin.Forms page that binds to its own NeftrtgsViewModel and, each time it appears, awaits the
 * view model's payee list and then copies its A2A and P2A payee collections into static fields, so
 * other code can read them through the class. Both the on-screen back button and the hardware back
 * key set TransferPage's static flags before leaving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.Views;
using OblaVo.ViewModels;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NEFTRTGSOptionScreen : ContentPage
    {
        /// <summary>
        /// Static, so all instances share these; OnAppearing replaces each reference rather than
        /// adding to the collection.
        /// </summary>
        public static ObservableCollection<string> PayeeList = new ObservableCollection<string>();
        public static ObservableCollection<BeneficiaryList> A2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<BeneficiaryList> P2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        public static Dictionary<string, string> A2APayeeListNames1 = new Dictionary<string, string>();
        public static ObservableCollection<string> P2APayeeListNames = new ObservableCollection<string>();
        public static ObservableCollection<string> A2APayeeListNames = new ObservableCollection<string>();

        NeftrtgsViewModel nrvm = new NeftrtgsViewModel();
        public NEFTRTGSOptionScreen()
        {
            InitializeComponent();
            InitializeScreen();
        }
        private void InitializeScreen()
        {
            this.BindingContext = nrvm;
        }
        private void Backbutton_Clicked(object sender, EventArgs e)
        {
            // The flags are set before PopAsync, so they already hold these values when the pop
            // begins.
            TransferPage.Back = true;
            TransferPage.firstappearance = false;
            Navigation.PopAsync();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
            PayeeList = await nrvm.GetPayeeList();
            // Read only after the await above completes, so these pick up whatever the view model
            // holds once GetPayeeList returns.
            A2ADetailPayeeList = nrvm.A2APayeeList;
            A2APayeeListNames1 = nrvm.a2a_payeeList1;
            P2ADetailPayeeList = nrvm.P2APayeeList;
            P2APayeeListNames = nrvm.P2AList;
            A2APayeeListNames = nrvm.A2AList;
        }
        protected override bool OnBackButtonPressed()
        {
            // With no popups open, the page pops itself and returns true to consume the key.
            // Otherwise all popups are closed and false lets the platform's default back handling
            // run.
            if(Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count < 1)
            {
                TransferPage.Back = true;
                TransferPage.firstappearance = false;
                Navigation.PopAsync();
                return true;
            }
            else
            {
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync();
                TransferPage.Back = true;
                TransferPage.firstappearance = false;
            }
            return false;
        }
    }
}
