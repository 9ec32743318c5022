using System;
using System.Linq;
using OblaVo.ViewModels;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class loanRepaymenttransfer : ContentPage
    {
        public loanRepaymenttransfer(string accountnumber, string beneficiary, string accounttype, string amount, string fromNav, string paymentType)
        {
            InitializeComponent();
            // The account paid is the VM's RepayAccount; the caller's amount fills the amount (Amt1); fromNav ("fd" or "loan") is its transferfrom.
            BindingContext = new OwnAccountFundTransferViewModel(accountnumber, beneficiary, accounttype, amount, accountnumber, fromNav);
            fromAccount.ItemsSource = AppState.Current.LoginResponse.AccountDetailslst.Where(a => a.AcctType != "TDA").Select(a => a.PrdAcctId15Digit).ToList();
            // From a loan ("loan") the amount paid is typed as its RepayAmount, beside the amount due, and Proceed runs the loan's checks.
            if (fromNav == "loan")
            {
                repayAmount.IsVisible = true;
                proceed.SetBinding(PrineRo.Components.FinButton.CommandProperty, "onProceedLoan");
            }
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
