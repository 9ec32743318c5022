/*
 * Shows a NEFT transfer form for one source account and fills the beneficiary fields from payees
 * held in static lists on NEFTRTGSOptionScreen. The constructor stores the balance, sets the
 * account labels, binds a view model, then loads the payee display names into the picker. Choosing
 * a name parses it back into payee name and account number, looks up the matching detail record
 * and locks the filled fields.
 */
using ElveTro.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;
using Acr.UserDialogs;
using PrineRo.FHttpClient.AppState;
using Newtonsoft.Json;

namespace PrineRo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NeftFundTransferScreen : ContentPage
    {
        public string TotalBal;
        public List<NeftRtgsList> values;

        public NeftFundTransferScreen(string accountnumber, string TotalBalance, string AccType)
        {
            InitializeComponent();
            TotalBal = TotalBalance;
            AccountNumber.Text = accountnumber;
            acctype.Text = AccType;
            // This runs after the labels are set because the view model is built from their Text
            // values.
            InitializeScreen();

            UserDialogs.Instance.ShowLoading("");

            // The loading indicator is hidden on both branches; the picker is filled and enabled
            // only when the detail list has entries.
            if (OblaVo.Views.Transfer.NEFTRTGSOptionScreen.A2ADetailPayeeList.Count != 0)
            {
                if (OblaVo.Views.Transfer.NEFTRTGSOptionScreen.A2ADetailPayeeList.Count != 0)
                {
                    accountlist.ItemsSource = OblaVo.Views.Transfer.NEFTRTGSOptionScreen.A2APayeeListNames.ToList();
                    accountlist.IsEnabled = true;
                    UserDialogs.Instance.HideLoading();
                }
            }
            else
            {
                UserDialogs.Instance.HideLoading();
                DisplayAlert(AppState.BankName, "No Payee Found", "OK");
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();


        }

        private void InitializeScreen()
        {
            BindingContext = new NEFTVideModel(AccountNumber.Text, TotalBal, acctype.Text);
        }

        private void Label_Tapped(object sender, EventArgs e)
        {
            ;
        }



        private void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Removes this page from the navigation stack, returning to the previous page.
            await Navigation.PopAsync();
        }

        private async void Proceed_ButtonClicked(object sender, EventArgs e)
        {

        }

        private async void accountlist_SelectedIndexchanged(object sender, EventArgs e)
        {
            if (accountlist.SelectedValue != null)
            {
                try
                {
                    // The display text is split on three spaces plus "(": for example "Alpha
                    // (12345)" gives name "Alpha" and account "12345". Text without that
                    // separator, or no matching payee, throws, and the catch shows the alert.
                    BeneficiaryList val = getPayee(accountlist.SelectedValue.ToString().Split("   (")[0], accountlist.SelectedValue.ToString().Split("   (")[1].Split(')')[0]);
                    BeneName.EntryText = val.payeeName;
                    BeneName.IsEnabled = false;
                    BeneAccNo.EntryText = val.accountNumber;
                    BeneAccNo.IsEnabled = false; ;
                    BeneAdd.IsEnabled = false;
                    BeneIFSC.EntryText = val.ifscCode;
                    BeneAdd.EntryText = val.PayeeAddress;
                    BeneIFSC.IsEnabled = false;
                }
                catch(Exception e11)
                {
                    await DisplayAlert(PrineRo.FHttpClient.AppState.AppState.BankName, "No Payee Found, Add Payee to Proceed with transaction", "Ok");
                }
            }
            }
            

        public BeneficiaryList getPayee(string Name,string account)
        {
            // Returns the first record whose name and account both match exactly, or null when
            // none does.
            return OblaVo.Views.Transfer.NEFTRTGSOptionScreen.A2ADetailPayeeList.Where(x => x.payeeName == Name).Where(x => x.accountNumber == account).FirstOrDefault();
        }

       

    }
}
