using System;
using System.Collections.Generic;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class loanRepaymenttransfer : ContentPage
    {
        readonly List<string> accounts = new List<string>();

        public loanRepaymenttransfer(string accountnumber, string beneficiary, string accounttype, string amount, string fromNav, string paymentType)
        {
            InitializeComponent();
            toAccount.Text = accountnumber;
            accountType.Text = accounttype;
            amountField.EntryText = amount;
            foreach (var account in AppState.Current.LoginResponse.AccountDetailslst)
                accounts.Add(account.PrdAcctId15Digit);
            fromAccount.ItemsSource = accounts;
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        async void Proceed_Clicked(object sender, EventArgs e)
        {
            fromAccount.IsError = string.IsNullOrEmpty(fromAccount.SelectedValue);
            amountField.IsError = string.IsNullOrEmpty(amountField.EntryText);
            tpin.IsError = string.IsNullOrEmpty(tpin.EntryText) || tpin.EntryText.Length != 4;
            if (fromAccount.IsError || amountField.IsError || tpin.IsError) return;
            await Navigation.PushAsync(new ReviewTransferLoanRepay(fromAccount.SelectedValue, toAccount.Text, amountField.EntryText, remarks.EntryText ?? "", "", accountType.Text, tpin.EntryText));
        }
    }
}
