/*
 * Code-behind for a bill-payment page with five tabs: recharge billers, payment history,
 * transaction search, complaint tracking and complaint registration. The constructor binds the
 * page to one BBPSViewModel instance, hides every tab body except recharge billers, wires the
 * picker events and fills the fixed pickers. Each tab handler highlights its own tab and shows
 * only its stack. OnAppearing resets the date fields to today. On a fresh load it also fetches
 * beneficiaries, account settings and billers, saving the account settings to SecureStorage. The
 * static onBackseconfTime flag chooses between this full load and reusing the beneficiary list
 * already held by the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using OblaVo.ViewModels;
using ElveTro.Models;
using OblaVo;
using PrineRo.ViewModels;
using Rg.Plugins.Popup.Services;
using PrineRo.Components;
using PrineRo.Popup;
using PrineRo.Models;

namespace PrineRo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillPaymentScreen : ContentPage
    {
        public StatementViewModel billobj = new StatementViewModel();
        public ComplaintsViewModel compobj = new ComplaintsViewModel();
        /// <summary>
        /// Static, so it is shared by every instance of the page; Radio_CheckedChanged sets it to
        /// "Service" or "Transaction".
        /// </summary>
        public static string complaintType;
        public static string Flag = "true";
        /// <summary>
        /// Static and shared across page instances; OnAppearing replaces it with the view model's
        /// collection on a fresh load.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Category> BillerList = new System.Collections.ObjectModel.ObservableCollection<Category>();
        private BBPSModel bbpsm = new BBPSModel();
        private string billerid;
        public List<Category> Categories = new List<Category>();
        /// <summary>
        /// Filled by GetBBPSAccount in OnAppearing; it must contain all six BBPS keys read there,
        /// or the indexer throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, string> BBPsAccDetails = new Dictionary<string, string>();
        public List<string> categoryName = new List<string>();

        /// <summary>
        /// Alias of the fromdate control, set in InitializeScreen; OnAppearing writes its Text, so
        /// it must be assigned before the page appears.
        /// </summary>
        public PrineRo.Components.FinDateTextField FromdateHistory { get; set; }
        public PrineRo.Components.FinDateTextField TilldateHistory { get; set; }
        /// <summary>
        /// Single view model shared by binding, the biller pickers and the data loads in
        /// OnAppearing.
        /// </summary>
        BBPSViewModel bbpsvm = new BBPSViewModel();
        LoaderViewModel lvm = new LoaderViewModel();

        public BillPaymentScreen()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it reads the named XAML controls and
            // sets the binding context.
            InitializeScreen();
            // Resetting this static flag makes the next OnAppearing do the full data load, not the
            // cached-beneficiary path.
            BBPSViewModel.onBackseconfTime = false;

            Transsearch.SelectedIndexchanged += new EventHandler(Transsearch_SelectedIndexchanged);
            SerCmpabout.SelectedIndexchanged += new EventHandler(SerCmpabout_SelectedIndexchanged);
            billerCategory.SelectedIndexchanged+= new EventHandler(BillerCategory_SelectedIndexchanged);

            // Only the agent reasons picker starts visible; SerCmpabout_SelectedIndexchanged swaps
            // it with the biller reasons picker when "Biller" is chosen.
            this.SerTransbillerrefID.IsVisible = false;

            this.paymentHistoryStack.IsVisible = false;
            this.transactionSearchStack.IsVisible = false;
            this.trackComplaintsStack.IsVisible = false;
            this.complaintsManagement.IsVisible = false;
            this.BillerStack.IsVisible = false;
            this.Transmobilesearch.IsVisible = false;
            this.transIdbtn.IsVisible = false;
            // Starts in service-based complaint mode, matching the stacks that InitializeScreen
            // makes visible.
            SerBase.IsChecked = true;

            List<string> serCmpabout = new List<string>();
            {
                serCmpabout.Add("Agent");
                serCmpabout.Add("Biller");
            };

            // Transsearch_SelectedIndexchanged and SerCmpabout_SelectedIndexchanged compare
            // against these exact strings, so renaming an item here breaks the branching.
            SerCmpabout.ItemsSource = serCmpabout;
            List<string> compaboutTransactionBased = new List<string>();
            {
                compaboutTransactionBased.Add("Service");
                compaboutTransactionBased.Add("Transaction");
            };

            ctpicker.ItemsSource = compaboutTransactionBased;

            List<string> transactionSearchTypes = new List<string>();
            {
                transactionSearchTypes.Add("By Transaction Id");
                transactionSearchTypes.Add("By Mobile Number");
            };
            Transsearch.ItemsSource = transactionSearchTypes;

            String[] agentNames = { "Agent not willing to print receipt",
                             "Agent misbehaved",
                             "Agent outlet closed",
                                "Agent denying registration of complaint",
                                 "Agent not accepting certain bills",
                                    "Agent overcharging"};

            // Agent complaint reasons are shown when the complaint concerns an agent; the biller
            // reasons list below replaces it when "Biller" is picked.
            SerTransrefID.ItemsSource = agentNames;
            SerTransrefID.IsEnabled = true;

            String[] agentbillerNames = { "Biller available. Unable to transact",
                             "Multiple failure for same biller",
                             "Denomination not available",
                                "Incorrect bill details displayed",
                                 "Incomplete / No details reflecting"};

            SerTransbillerrefID.ItemsSource = agentbillerNames;
            SerTransbillerrefID.IsEnabled = true;

            String[] transsuccessNames = {
                             "Transaction Successfull, account not updated",
                             "Amount deducted, biller account credited but transaction ID not received",
                                "Amount deducted, biller account not credited & transaction ID not received",
                                 "Amount deducted multiple times",
                                 "Double payment updated",
                                    "Errorneously paid in wrong account",
                                      "Others, provide details in description"};
            TransTransrefID.ItemsSource = transsuccessNames;
        }
        /// <summary>
        /// Any selection other than exactly "By Transaction Id" shows the mobile number search with
        /// its date range; the two search buttons are kept mutually exclusive.
        /// </summary>
        void Transsearch_SelectedIndexchanged(object sender, EventArgs e)
        {
            if (Transsearch.SelectedValue == "By Transaction Id")
            {
                this.Transmobilesearch.IsVisible = false;
                this.Transfromdate.IsVisible = false;
                this.Transtilldate.IsVisible = false;
                this.Transid.IsVisible = true;
                this.mobileSearchbtn.IsVisible = false;
                this.transIdbtn.IsVisible = true;


            }
            else
            {
                this.Transmobilesearch.IsVisible = true;
                this.Transfromdate.IsVisible = true;
                this.Transtilldate.IsVisible = true;
                this.Transid.IsVisible = false;
                this.mobileSearchbtn.IsVisible = true;
                this.transIdbtn.IsVisible = false;

            }
        }
        /// <summary>
        /// Maps the chosen category name to its id and loads that category's billers into the view
        /// model. It then copies Biller_Name_Data into the biller picker, which must happen only
        /// after the await completes.
        /// </summary>
        async void BillerCategory_SelectedIndexchanged (object sender, EventArgs e)
        {
            string catName = billerCategory.SelectedValue;
            string id = bbpsvm.GetBillersCategoryId(catName);
           await bbpsvm.GetBillerByCategory(id, "");
            billerName.ItemsSource = bbpsvm.Biller_Name_Data.ToList<string>();
        }
        /// <summary>
        /// Choosing "Biller" shows the biller stack and fetches every biller category again on each
        /// selection. categoryName is rebuilt from scratch, so repeated picks do not pile up
        /// duplicates. Any other choice restores the agent reasons picker.
        /// </summary>
        async void SerCmpabout_SelectedIndexchanged(object sender, EventArgs e)
        {
            if (SerCmpabout.SelectedValue == "Biller")
            {
                this.BillerStack.IsVisible = true;
                this.SerTransbillerrefID.IsVisible = true;
                this.SerTransrefID.IsVisible = false;

                Categories = await bbpsvm.GetAllBillers();
                categoryName = new List<string>();
                // Category names are added in the order GetAllBillers returns them;
                // BillerCategory_SelectedIndexchanged later maps a chosen name back to its id.
                for (var i = 0; i < Categories.Count; i++)
                {
                    categoryName.Add(Categories[i].Name);
                }
                billerCategory.ItemsSource = categoryName;
            }
            else
            {
                this.BillerStack.IsVisible = false;
                this.SerTransbillerrefID.IsVisible = false;
                this.SerTransrefID.IsVisible = true;
            }
        }
        private void InitializeScreen()
        {
            // All XAML bindings on the page resolve against bbpsvm, the same instance the event
            // handlers use.
            BindingContext = bbpsvm;
            FromdateHistory = fromdate;
            TilldateHistory = tilldate;
            this.ServiceBasedStack.IsVisible = true;
            this.TransBasedStack.IsVisible = false;
        }
        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
        /// <summary>
        /// Each segment handler gives its own tab "FrameGradient" and every other tab
        /// "FrameTransparent", and shows only its own stack. A sixth tab would need updating in all
        /// five handlers.
        /// </summary>
        void PaymentHistory_SegmentTapped(object sender, EventArgs e)
        {
            rechargeBillers.Variant = "FrameTransparent";
            rechargeBillersStack.IsVisible = false;

            paymentHistory.Variant = "FrameGradient";
            paymentHistoryStack.IsVisible = true;

            transactionSearch.Variant = "FrameTransparent";
            trackComplaints.Variant = "FrameTransparent";
            compmang.Variant = "FrameTransparent";

            transactionSearchStack.IsVisible = false;
            trackComplaintsStack.IsVisible = false;
            complaintsManagement.IsVisible = false;
        }
        void RechargeBillers_SegmentTapped(object sender, EventArgs e)
        {
            rechargeBillers.Variant = "FrameGradient";
            rechargeBillersStack.IsVisible = true;

            paymentHistory.Variant = "FrameTransparent";
            paymentHistoryStack.IsVisible = false;

            transactionSearch.Variant = "FrameTransparent";
            trackComplaints.Variant = "FrameTransparent";
            compmang.Variant = "FrameTransparent";

            transactionSearchStack.IsVisible = false;
            trackComplaintsStack.IsVisible = false;
            complaintsManagement.IsVisible = false;
        }
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }

        private async void Filterby_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new PaymentHistoryFilterByPopup());

        }

        void TransactionSearch_SegmentTapped(object sender, EventArgs e)
        {
            transactionSearch.Variant = "FrameGradient";
            rechargeBillers.Variant = "FrameTransparent";
            compmang.Variant = "FrameTransparent";

            rechargeBillersStack.IsVisible = false;

            paymentHistory.Variant = "FrameTransparent";
            paymentHistoryStack.IsVisible = false;

            transactionSearchStack.IsVisible = true;

            trackComplaints.Variant = "FrameTransparent";
            trackComplaintsStack.IsVisible = false;

            complaintsManagement.IsVisible = false;
        }
        void TrackComplaints_SegmentTapped(object sender, EventArgs e)
        {
            trackComplaints.Variant = "FrameGradient";
            transactionSearch.Variant = "FrameTransparent";
            rechargeBillers.Variant = "FrameTransparent";
            compmang.Variant = "FrameTransparent";

            rechargeBillersStack.IsVisible = false;

            paymentHistory.Variant = "FrameTransparent";
            paymentHistoryStack.IsVisible = false;

            transactionSearchStack.IsVisible = false;

            trackComplaintsStack.IsVisible = true;
            complaintsManagement.IsVisible = false;
        }

        private void filterbycomplain_Tapped(object sender, EventArgs e)
        {
            Navigation.PushAsync(new ComplaintFilterByPopup());
        }

        /// <summary>
        /// Unlike the other tab handlers, this one shows the complaint form before restyling the
        /// tabs; the end state is the same.
        /// </summary>
        void Complaint_SegmentTapped(object sender, EventArgs e)
        {

            complaintsManagement.IsVisible = true;

            compmang.Variant = "FrameGradient";
            trackComplaints.Variant = "FrameTransparent";
            transactionSearch.Variant = "FrameTransparent";
            rechargeBillers.Variant = "FrameTransparent";

            rechargeBillersStack.IsVisible = false;

            paymentHistory.Variant = "FrameTransparent";
            paymentHistoryStack.IsVisible = false;

            transactionSearchStack.IsVisible = false;

            trackComplaintsStack.IsVisible = false;
        }
        async void ViewAll_TertiaryButtonTap(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new SelectOperator());

        }
        void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every appearance, including returns from pushed pages. The date fields are
        /// always reset to today before the data branch runs.
        /// </summary>
        protected async override void OnAppearing()
        {
            
            base.OnAppearing();
            // Selecting this radio fires PaytransactionBased_CheckedChanged when its state
            // changes, which shows the transaction-based history view.
            PaytransactionBased.IsChecked = true;
            // Custom format "/" is the culture's date separator, so on a culture using "-" the
            // date reads 16-05-2024; the Replace turns it into 16/05/2024.
            fromdate.EntryText = DateTime.Now.ToString("dd/MM/yyyy").Replace('-', '/');
            tilldate.EntryText = DateTime.Now.ToString("dd/MM/yyyy").Replace('-', '/');
            Transfromdate.EntryText = DateTime.Now.ToString("dd/MM/yyyy").Replace('-', '/');
            Transtilldate.EntryText = DateTime.Now.ToString("dd/MM/yyyy").Replace('-', '/');
            // Runs after EntryText is set, and writes the same controls through the aliases
            // assigned in InitializeScreen.
            FromdateHistory.Text = "Select From Date";
            TilldateHistory.Text = " Select To date";

            // Cached path: reuses the static beneficiary list held by BBPSViewModel. A null or
            // empty list shows the empty message and hides the view-all button.
            if (BBPSViewModel.onBackseconfTime == true)
            {
                beneficiarylist.ItemsSource = BBPSViewModel.beneficiariesList;
                if (BBPSViewModel.beneficiariesList == null || BBPSViewModel.beneficiariesList.Count == 0)
                {
                    BeneLabel.Text = "No Beneficaries Present";
                    viewAll.IsVisible = false;
                }
                else
                {
                    BeneLabel.Text = "My Beneficiaries ";
                    viewAll.IsVisible = true;
                    viewAll.IsEnabled = true;
                }
            }

            // Full load path, taken after the constructor has reset the flag.
            if (BBPSViewModel.onBackseconfTime == false)
            {
                 bbpsvm.GetAllBBPSBenf();

                BBPsAccDetails = await bbpsvm.GetBBPSAccount();
                // Each account value is written to SecureStorage under the same key name as in the
                // dictionary; a missing key throws before any later value is stored.
                await SecureStorage.SetAsync("BBPSGLACCNUM", BBPsAccDetails["BBPSGLACCNUM"]);
                await SecureStorage.GetAsync("BBPSGLACCNUM");
                await SecureStorage.SetAsync("BBPSGLIFSC", BBPsAccDetails["BBPSGLIFSC"]);
                await SecureStorage.GetAsync("BBPSGLIFSC");
                await SecureStorage.SetAsync("BBPSFROMLBR", BBPsAccDetails["BBPSFROMLBR"]);
                await SecureStorage.GetAsync("BBPSFROMLBR");
                await SecureStorage.SetAsync("BBPSTOLBR", BBPsAccDetails["BBPSTOLBR"]);
                await SecureStorage.GetAsync("BBPSTOLBR");
                await SecureStorage.SetAsync("BBPSFROMACC", BBPsAccDetails["BBPSFROMACC"]);
                await SecureStorage.GetAsync("BBPSFROMACC");
                await SecureStorage.SetAsync("BBPSTOACCNUM", BBPsAccDetails["BBPSTOACCNUM"]);
                await SecureStorage.GetAsync("BBPSTOACCNUM");

                // The returned categories are kept in Categories, and BillerList takes the view
                // model's observable biller list, which is shared statically.
                Categories = await bbpsvm.GetAllBillers();
                BillerList= bbpsvm.observableBillerListModelNew;
                beneficiarylist.ItemsSource = BBPSViewModel.beneficiariesList;
                // The view model signals a failed load through flag; the page then pops itself off
                // the navigation stack.
                if(bbpsvm.flag == false)
                {
                   await Navigation.PopAsync();
                }
            }
            // Pops popups still open on the Rg.Plugins popup stack, then hides any Acr.UserDialogs
            // loading indicator, whichever path ran above.
            if (PopupNavigation.Instance.PopupStack.Count != 0)
            {
                for (int i = 0; i <= PopupNavigation.Instance.PopupStack.Count; i++)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
            }
            Acr.UserDialogs.UserDialogs.Instance.HideLoading();

        }

        /// <summary>
        /// Both radios share this handler, and it reads SerBase.IsChecked, not the sender.
        /// Switching to service mode also clears the error state of the transaction-based fields,
        /// so old errors do not show when the user switches back.
        /// </summary>
        private void Radio_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (SerBase.IsChecked)
            {
                this.ServiceBasedStack.IsVisible = true;
                this.TransBasedStack.IsVisible = false;
                complaintType = "Service";
                this.servicebtn.IsVisible = true;
                this.transbtn.IsVisible = false;
                TransCmpabout.IsError = false;
                TransTransrefID.IsError = false;
                Transeditor.IsError = false;
            }
            else
            {
                this.ServiceBasedStack.IsVisible = false;
                this.TransBasedStack.IsVisible = true;
                complaintType = "Transaction";
                this.servicebtn.IsVisible = false;
                this.transbtn.IsVisible = true;
            }
        }
        /// <summary>
        /// Resets the transaction search picker's selection from outside the page.
        /// </summary>
        public void ClearPicker()
        {
            Transsearch.SelectedItem = "";
        }

        /// <summary>
        /// Shows the transaction-based payment history inputs and button and hides the date-based
        /// ones. It does not read e.Value, so it applies the same layout whenever the radio's state
        /// changes.
        /// </summary>
        private void PaytransactionBased_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            this.payhistransbased.IsVisible = true;
            this.payhisbtdate.IsVisible = false;
            this.paymentHistransBtn.IsVisible = true;
            this.Payhisbydtebtn.IsVisible = false;
        }

        /// <summary>
        /// Mirror of PaytransactionBased_CheckedChanged: shows the date-range history inputs and
        /// their button and hides the transaction-based ones, again without reading e.Value.
        /// </summary>
        private void PayByDate_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {

            this.payhisbtdate.IsVisible = true;
            this.payhistransbased.IsVisible = false;
            this.paymentHistransBtn.IsVisible = false;
            this.Payhisbydtebtn.IsVisible = true;
        }
    }
}
