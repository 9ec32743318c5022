/*
 * Lets the user start an RTGS transfer from a given account: it shows the account number and type,
 * binds the page to an NEFTVideModel built from them and the balance, and fills a payee picker
 * from the shared payee lists. Picking a payee looks up its full record by name and account number
 * and copies it into locked beneficiary fields. Proceed opens a modal popup tagged "rtgs".
 */
using OblaVo.ViewModels;
using System;
using System.Linq;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using PrineRo.FHttpClient.AppState;
using PrineRo.Popup;
using static OblaVo.Views.Transfer.NEFTRTGSOptionScreen;

namespace PrineRo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RTGSFundTransferScreen : ContentPage
    {
        public string TotalBal;
        public RTGSFundTransferScreen(string accountnumber, string TotalBalance,string AccType)
        {
            InitializeComponent();
            TotalBal = TotalBalance;
      
            AccountNumber.Text = accountnumber;
            acctype.Text = AccType;
            // Must run after the two labels are set, because the view model is built from their
            // text.
            InitializeScreen();
            UserDialogs.Instance.ShowLoading();
            
            // The picker is filled only when the detail list has entries; otherwise the user is
            // told no payee exists.
            if (A2ADetailPayeeList.Count != 0 && A2ADetailPayeeList.Count != 0)
            {
                accountlist.ItemsSource = A2APayeeListNames.ToList();
                accountlist.IsEnabled = true;
                UserDialogs.Instance.HideLoading();
            }
            else
            {
                DisplayAlert(AppState.BankName, "No Payee Found", "OK");
                UserDialogs.Instance.HideLoading();
            }

        }
        void InitializeScreen()
        {
            BindingContext = new NEFTVideModel(AccountNumber.Text,TotalBal, acctype.Text);
           
        }
        async  void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();

        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();

        }

        void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        void Label_Tapped(object sender, EventArgs e)
        {
        }



        async void Proceed_ButtonClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new SetPrimaryAccPopup("Username"
                                                                  , "avatar.png",
                                                                  "Proceed",
                                                                  "Review", "", "", "", "", "", "", "",
                                                                  "", "", "rtgs"
                                                                 ), false);
        }

        async void accountlist_SelectedIndexchanged(object sender, EventArgs e)
        {
            if (accountlist.SelectedValue != null)
            {
                try
                {
                    // Picker text is expected as name, three spaces, then the account in brackets;
                    // "Name   (12345)" splits into "Name" and "12345)", and the ')' split then
                    // leaves "12345".
                    var AccountDetail = accountlist.SelectedValue.ToString().Split("   (");
                    var accountname = AccountDetail[0];
                    var accountNumber = (AccountDetail[1].Split(')'));
                    var acc = accountNumber[0];
                    BeneficiaryList list = getPayee(accountname, acc);
                    BeneName.EntryText = list.payeeName;
                    BeneName.IsEnabled = false;
                    BeneAccNo.EntryText = list.accountNumber;
                    BeneAccNo.IsEnabled = false;
                    BeneAdd.IsEnabled = false;
                    BeneIFSC.EntryText = list.ifscCode;
                    BeneAdd.EntryText = list.PayeeAddress;
                    BeneIFSC.IsEnabled = false;

                }
                catch (Exception)
                {
                   await DisplayAlert(AppState.BankName,"No Payee Found, Add Payee to Proceed with transaction", "Ok");
                }

            }

        }

        /// <summary>
        /// Returns the first payee whose name and account number both match exactly, or null if
        /// none does.
        /// </summary>
        public BeneficiaryList getPayee(string Name, string account)
        {
            var pList = A2ADetailPayeeList.Where(x => x.payeeName == Name)
                                             .Where(x => x.accountNumber == account).FirstOrDefault();
            return pList;
        }

    }

}
