/*
 * Code-behind for a quick account-to-account transfer page in Xamarin.Forms, where the user either
 * types beneficiary details or picks a registered payee. The constructor stores the source
 * account, number and type, then binds an InterBankTransferViewModel that the event handlers use
 * for IFSC lookup and payee checks. Payee data comes from this class's static lists when
 * DashboardViewModel.Flags is "dashboard", and from TransferPage's lists otherwise. Every
 * appearance shows an information popup and clears the form. Leaving the page sets shared
 * TransferPage flags.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;

namespace PrineRo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImpsAccountTransfer : ContentPage
    {
        /// <summary>
        /// Balance kept as the raw string passed in; bal_Clicked shows it with a rupee prefix.
        /// </summary>
        public string TotalBal;
        TransferPageViewModel tpvm = new TransferPageViewModel(false);
        /// <summary>
        /// Created in InitializeScreen and used as the BindingContext; the checkbox, IFSC and payee
        /// handlers all call it, so it has to exist before any of them run.
        /// </summary>
        InterBankTransferViewModel Interbank;
        public static ObservableCollection<string> PayeeList = new ObservableCollection<string>();
        public static ObservableCollection<BeneficiaryList> A2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        /// <summary>
        /// Static, so shared by every instance of the page; it is searched only when
        /// DashboardViewModel.Flags is "dashboard".
        /// </summary>
        public static ObservableCollection<BeneficiaryList> P2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        /// <summary>
        /// Picker entries in the form "name   (account)", which accountlist_SelectedIndexchanged
        /// splits back into name and account number.
        /// </summary>
        public static ObservableCollection<string> P2APayeeListNames = new ObservableCollection<string>();
        public static ObservableCollection<string> A2APayeeListNames = new ObservableCollection<string>();
        /// <summary>
        /// InitializeComponent must run first because it creates AccountNumber and Acctype;
        /// InitializeScreen then reads their Text, so it has to come after they are set.
        /// </summary>
        public ImpsAccountTransfer(string accountnumber, string TotalBalance, string acctype)
        {
            InitializeComponent();
            TransferPage.IsPayeeReg = false;
            TotalBal = TotalBalance;
            AccountNumber.Text = accountnumber;
            Acctype.Text = acctype;
            InitializeScreen();
        }

        /// <summary>
        /// Runs each time the page becomes visible, not only once, so the popup is shown again and
        /// every entry is cleared on each return.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup("Quick fund transfer of upto Rs. 50000/- can be done without adding the beneficiary. For high value transactions, ensure that the beneficiary is registered.", 0), true);
            regPayeeCheckBox.Checked = false;
            accountlist.SelectedIndex = 0;
            BeneAccNo.EntryText = null;
            BeneName.EntryText = null;
            BeneIFSC.EntryText = "";
            ammount.IsError = false;
            ammount.EntryText = null;
            remark.EntryText = null;
            remark.IsError = false;
        }

        private void InitializeScreen()
        {
            Interbank = new InterBankTransferViewModel(AccountNumber.Text, TotalBal, Acctype.Text);
            BindingContext = Interbank;

        }

        /// <summary>
        /// Both back paths set the same two TransferPage flags; this one also pops the page itself.
        /// </summary>
        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            TransferPage.Back = true;
            TransferPage.firstappearance = false;
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Returning false leaves Xamarin.Forms to handle the hardware back button, which pops the
        /// page once the flags are set.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            TransferPage.Back = true;
            TransferPage.firstappearance = false;
            return false;
        }

        /// <summary>
        /// Checked switches to payee mode: the manual fields are locked and the picker is filled.
        /// If the chosen list is empty, an alert is shown and the box is unchecked again. Unchecked
        /// restores the manual fields and empties the picker.
        /// </summary>
        async void FinCheckbox_CheckChanged(object sender, CheckedChangedEventArgs e)
        {
            if (regPayeeCheckBox.Checked == true)
            {
                BeneAccNo.IsEnabled = false;
                BeneName.IsEnabled = false;
                BeneIFSC.IsEnabled = false;
                Interbank.CheckRegisterdPayee = true;

                // The flag decides which page's static payee lists to read. getP2APayeeList makes
                // the same choice, so the picker names and the detail search use the same source.
                if (DashboardViewModel.Flags == "dashboard")
                {
                    if (P2ADetailPayeeList.Count != 0)
                    {
                        accountlist.ItemsSource = P2APayeeListNames.ToList();

                        TransferPage.IsPayeeReg = true;
                        accountlist.IsEnabled = true;
                    }
                    else
                    {
                        TransferPage.IsPayeeReg = false;
                        await DisplayAlert("Info", "No Payee Found", "OK");
                        regPayeeCheckBox.Checked = false;
                    }
                }
                else
                {
                    if (TransferPage.P2ADetailPayeeList.Count != 0)
                    {
                        accountlist.ItemsSource = TransferPage.P2APayeeListNames.ToList();

                        TransferPage.IsPayeeReg = true;
                        accountlist.IsEnabled = true;
                    }
                    else
                    {
                        TransferPage.IsPayeeReg = false;
                        await DisplayAlert("Info", "No Payee Found", "OK");
                        regPayeeCheckBox.Checked = false;
                    }
                }
            }
            else
            {
                Interbank.CheckRegisterdPayee = false;
                regPayeeCheckBox.Checked = false;
                TransferPage.IsPayeeReg = false;
                BeneName.EntryText = null;
                BeneName.IsEnabled = true;
                BeneAccNo.IsEnabled = true;
                BeneAccNo.EntryText = null;
                BeneName.EntryText = null;
                BeneIFSC.EntryText = null;
                BeneIFSC.IsEnabled = true;
                BeneAccNo.EntryText = "";
                accountlist.IsEnabled = false;
                accountlist.ItemsSource = null;
            }
        }

        async void accountlist_SelectedIndexchanged(object sender, EventArgs e)
        {
            // For example, the entry "Payee   (12345)" is split on "   (" into "Payee" and
            // "12345)", and then on ")" to give the account number "12345".
            var temp = accountlist.SelectedValue;

            if (accountlist.SelectedValue != null)
            {
                try
                {
                    string[] data = accountlist.SelectedValue.ToString().Split("   (");
                    string name = data[0];
                    string[] account = data[1].Split(")");
                    string accnumber = account[0];
                    // If no payee matches, this returns null and the next line throws. The catch
                    // block turns that, and an entry without "   (", into the "No Payee Found"
                    // alert and unchecks the box.
                    BeneficiaryList singlebeneficiary = getP2APayeeList(name, accnumber);
                    BeneName.EntryText = singlebeneficiary.payeeName;
                    BeneName.IsEnabled = false;

                    BeneAccNo.EntryText = singlebeneficiary.accountNumber;
                    BeneAccNo.IsEnabled = false;
                    BeneIFSC.EntryText = singlebeneficiary.ifscCode;
                    BeneIFSC.IsEnabled = false;
                }
                catch (Exception ex)
                {
                    var a = ex;
                    await DisplayAlert("Error", "No Payee Found", "Ok");
                    regPayeeCheckBox.Checked = false;
                }
            }
        }

        /// <summary>
        /// Filters the chosen list on payee name and then on account number and returns the first
        /// match or null. Both values must match exactly, because == on strings is case-sensitive.
        /// </summary>
        public BeneficiaryList getP2APayeeList(string Name, string account)
        {
            
            if (DashboardViewModel.Flags == "dashboard")
            {
                var paye = P2ADetailPayeeList.Where(x => x.payeeName == Name).Where(x => x.accountNumber == account).FirstOrDefault();
                return paye;
            }
            else
            {
                var paye = TransferPage.P2ADetailPayeeList.Where(x => x.payeeName == Name).Where(x => x.accountNumber == account).FirstOrDefault();
                return paye;
            }
         
        }
        void bal_Clicked(object sender, EventArgs e)
        {
            totalbalancelabel.Text = "₹ " + TotalBal;
        }

        /// <summary>
        /// The account number checks and the IFSC checks are separate if-chains. The IFSC lookup
        /// therefore runs when the IFSC passes its checks, even if the account number failed.
        /// </summary>
        async void BeneIFSC_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(BeneAccNo.EntryText))
                {
                    BeneAccNo.IsError = false;
                    // Setting false and then true makes the assignment a real change even when the
                    // field was already in error.
                    BeneAccNo.IsError = true;
                    BeneAccNo.ErrorText = "Enter Beneficiary Account Number";
                }
                else if (!System.Text.RegularExpressions.Regex.IsMatch(BeneAccNo.EntryText, @"[[A-Z|a-z|0-9]{1,25}$"))
                {
                    BeneAccNo.IsError = false;
                    BeneAccNo.IsError = true;
                    BeneAccNo.ErrorText = "Please enter valid Account number";
                }
                else if (BeneAccNo.EntryText.Length < 5 || BeneAccNo.EntryText.Length > 25)
                {
                    BeneAccNo.IsError = false;
                    BeneAccNo.IsError = true;
                    BeneAccNo.ErrorText = "Please enter valid Account Number";
                }
                if (string.IsNullOrEmpty(BeneIFSC.EntryText))
                {
                    BeneIFSC.IsError = false;
                    BeneIFSC.IsError = true;
                    BeneIFSC.ErrorText = "Enter IFSC code";
                }
                else if (!System.Text.RegularExpressions.Regex.IsMatch(BeneIFSC.EntryText, @"[A-Z|a-z]{4}[0][[A-Z|a-z|0-9]{6}$"))
                {
                    BeneIFSC.IsError = false;
                    BeneIFSC.IsError = true;
                    BeneIFSC.ErrorText = " Please enter valid IFSC code";
                }
                else if (BeneIFSC.EntryText.Length > 11)
                {
                    BeneIFSC.IsError = false;
                    BeneIFSC.IsError = true;
                    BeneIFSC.ErrorText = "Please enter valid IFSC code";
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading("", null);
                    await System.Threading.Tasks.Task.Delay(1000);
                    // A non-empty result, shown as the bank name, counts as a valid IFSC. The
                    // result then sets the static ifscvalidate flag and starts a lookup of the
                    // beneficiary name from the account number.
                    var result = await Interbank.IFSCUnfocessed(BeneIFSC.EntryText);
                    if (!string.IsNullOrEmpty(result))
                    {
                        bnkname.IsVisible = true;
                        bnkname.EntryText = result;
                        InterBankTransferViewModel.ifscvalidate = true;
                        var ben = await Interbank.BenNameValidateByAccno(BeneAccNo.EntryText, BeneIFSC.EntryText);
                        BeneName.EntryText = ben;
                        BeneName.IsVisible = true;
                    }
                    else
                    {
                        InterBankTransferViewModel.ifscvalidate = false;
                        BeneIFSC.IsError = false;
                        BeneIFSC.IsError = true;
                        BeneIFSC.ErrorText = "Please enter valid IFSC";
                        bnkname.IsVisible = false;
                        bnkname.EntryText = result;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the handler without a message to the user.
                ex.ToString();
            }


        }
    }

}
