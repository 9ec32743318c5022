using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using ElveTro.Models;
using OblaVo.Globals;
using OblaVo.ViewModels;
using OblaVo.Views.OtherServices;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.AccountSummery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SavingAccountTab : ContentPage
    {
        public static CbsCustApiDetailsResponse cbsresponse;
        readonly List<string> accounts = new List<string>();

        public SavingAccountTab()
        {
            InitializeComponent();
            foreach (var account in AccountSummeryviewModel.account_list.Concat(AccountSummeryviewModel.Currentaccount_list)
                         .Concat(AccountSummeryviewModel.OverDraftaccount_list).Concat(AccountSummeryviewModel.CashCreditaccount_list))
                accounts.Add(account.ResponseAccountNumber);
            list.ItemsSource = accounts;
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        async void List_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var accountnumber = e.Item as string;
            AppState.AccNumber = accountnumber;
            AppState.SavingAccountView = "FromOperatingTab";
            try
            {
                UserDialogs.Instance.ShowLoading("");
                var request = new FSwitchCustApiDetailsRequest { customerNumber = AppState.Current.LoginResponse.CustomerNumber, AccountNo = accountnumber };
                cbsresponse = await new RestClient().Invoke<FSwitchCustApiDetailsRequest, CbsCustApiDetailsResponse>(request, HeaderGlobal.Headers);
                UserDialogs.Instance.HideLoading();
                await Navigation.PushAsync(new DetailedAccViewScreen(cbsresponse, accountnumber));
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                await DisplayAlert("Error", ex.Message, "OK");
            }
        }
    }
}
