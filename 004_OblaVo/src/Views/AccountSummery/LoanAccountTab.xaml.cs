using System;
using System.Collections.Generic;
using ElveTro.Models;
using OblaVo.ViewModels;
using OblaVo.Views.AccountAggregater;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.AccountSummery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoanAccountTab : ContentPage
    {
        public static CbsCustApiDetailsResponse cbsresponse;
        readonly List<string> accounts = new List<string>();

        public LoanAccountTab()
        {
            InitializeComponent();
            foreach (var account in AccountSummeryviewModel.LoanAccList)
                accounts.Add(account.ResponseAccountNumber);
            list.ItemsSource = accounts;
            if (accounts.Count > 0) new LoanviewViewModel().ViewLoan();
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        async void List_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            AppState.AccNumber = e.Item as string;
            AppState.SavingAccountView = "FromLoanTab";
            await Navigation.PushAsync(new AccountAggregaterDataview());
        }
    }
}
