/*
 * Drives a page for transferring money to a payee registered within the same bank, with a view
 * model as its binding context and payee data read from static lists on TransferPage. The
 * constructor fills the payee picker, or shows an alert when either payee list is empty, and
 * records the result in TransferPage.IsPayeeReg. Choosing a picker entry splits its text into a
 * name and an account number, finds the matching BeneficiaryList record and shows its details in
 * read-only fields. Leaving the account-number field checks its length and asks the view model to
 * verify the number, storing the outcome in the static WithinBankTransferViewModel.accvalidate
 * flag. Both back paths set TransferPage.Back and clear TransferPage.firstappearance.
 */
using System.Linq;
using Acr.UserDialogs;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Views;
using OblaVo.ViewModels;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithinBankTransfer : ContentPage
    {
        public double TotalBal;
        TransferPageViewModel tpvm = new TransferPageViewModel(false);
        WithinBankTransferViewModel wbvm;

        public WithinBankTransfer(string accountnumber, string TotalBalanceLabel,string Acctype)
        {
            InitializeComponent();
            TransferPage.IsPayeeReg = false;
            AccountNumber.Text = accountnumber;
            InitializeScreen(accountnumber, TotalBalanceLabel, Acctype);
            WithinBankTransferViewModel.accvalidate = true;
            BeneName.IsError = false;
            BeneAccNo.IsError = false;
            BeneName.IsEnabled = false;
            BeneAccNo.IsEnabled = false;
            // The picker is filled only when both the payee list and the detailed list hold
            // entries, because a selection is later looked up in A2ADetailPayeeList.
            if (TransferPage.PayeeList.Count > 0 && TransferPage.A2ADetailPayeeList.Count>0)
            {
                accountlist.ItemsSource = TransferPage.A2APayeeListNames.ToList();
                TransferPage.IsPayeeReg = true;
                accountlist.IsEnabled = true;
            }
            else
            {
                TransferPage.IsPayeeReg = false;
                DisplayAlert(AppState.BankName, "No Payee Found", "OK");

            }
            Navigation.PopAsync();
            acctype.Text = Acctype;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            UserDialogs.Instance.ShowLoading("loading...");
            acifsc.IsVisible = false;
            // Each time the page appears, the form is reset: index 0 selects the first payee, and
            // the amount, remark and beneficiary fields are emptied with their errors cleared.
            accountlist.SelectedIndex = 0;
            BeneAccNo.IsEnabled = false;
            BeneAccNo.EntryText = "";
            BeneName.IsEnabled = false;
            BeneName.EntryText = "";
            amt.EntryText = "";
            amt.IsError = false;
            reamrk.IsError = false;
            reamrk.EntryText = "";


            UserDialogs.Instance.HideLoading();



        }

        //Creates the view model of the page and binds it.
        private void InitializeScreen(string accountnumber, string TotalBalanceLabel,string accountype)
        {
            wbvm = new WithinBankTransferViewModel(accountnumber,TotalBalanceLabel,accountype);
            BindingContext = wbvm;
        }

        private void Backbutton_Clicked(object sender, System.EventArgs e)
        {
            TransferPage.Back = true;
            TransferPage.firstappearance = false;
            Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            TransferPage.Back = true;
            TransferPage.firstappearance = false;
            // Returning false lets the default back navigation go ahead once the shared flags are
            // set.
            return false;

        }
        private async void accountlist_SelectedIndexchanged(object sender, System.EventArgs e)
        {
            if (accountlist.SelectedValue != null)
            {
                try
                {
                   
                    // An entry such as "Name   (12345678)" splits into "Name" and "12345678)", and
                    // then ')' leaves "12345678". Text without "   (" throws an index error, which
                    // ends in the alert below.
                    string[] accountdetail = accountlist.SelectedValue.ToString().Split("   (");
                    string[] account = accountdetail[1].Split(')');
                    // When no record matches, the result is null, so reading payeeName throws and
                    // the catch shows "No Payee Found".
                    var get = getA2APayeeList(accountdetail[0], account[0]);
                    BeneName.EntryText = get.payeeName;
                    BeneName.IsEnabled = false;
                    BeneAccNo.EntryText = get.accountNumber;
                    BeneAccNo.IsEnabled = false;
                }
                catch (System.Exception ex)
                {
                    await DisplayAlert(AppState.BankName, "No Payee Found", "Ok");
                }
            }

        }
        public BeneficiaryList getA2APayeeList(string Name, string account)
        {
            // Both the name and the account number must match exactly, and the first matching
            // record is returned.
            return TransferPage.A2ADetailPayeeList.Where(x => x.payeeName == Name).Where(x => x.accountNumber == account).FirstOrDefault();
        }
        private async void acifsc_Unfocused(object sender, FocusEventArgs e)
        {
            // Empty input, or input shorter than 8 characters, is marked as an error without
            // calling the view model.
            if (string.IsNullOrEmpty(BeneAccNo.EntryText))
            {
                BeneAccNo.IsError = true;
                BeneAccNo.ErrorText = "Please Enter Beneficiary Account Number.";
            }
            else if (BeneAccNo.EntryText.Length< 8)
            {
                BeneAccNo.IsError = true;
                BeneAccNo.ErrorText = "Please Enter Beneficiary Account Number.";
            }
            else
            {
                UserDialogs.Instance.ShowLoading("Verifying Account No...");
                // A non-empty result is shown in acifsc and marks the account as valid. An empty
                // or null result marks it as invalid.
                var output = await wbvm.AccNumberUnFocused(BeneAccNo.EntryText);
                if (!string.IsNullOrEmpty(output))
                {
                    acifsc.IsVisible = true;
                    acifsc.EntryText = output;
                    WithinBankTransferViewModel.accvalidate = true;

                }
               
                else
                {
                    // accvalidate is static, so it is shared by every instance of the page, and
                    // the constructor sets it back to true.
                    WithinBankTransferViewModel.accvalidate = false;
                    BeneAccNo.IsError = false;
                    BeneAccNo.IsError = true;
                    BeneAccNo.ErrorText = "Please enter valid Account Number";
                    acifsc.IsVisible = false;
                    acifsc.EntryText = output;

                }
            }
        }
    }
}
