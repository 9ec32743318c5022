/*
 * Shows a review page for a within-bank transfer. The constructor stores the values passed in and
 * looks up the source account's MMID in the logged-in user's account list. OnAppearing fills the
 * summary labels and formats the amount as rupee currency. Confirm opens a modal popup that
 * carries every collected value, with the transfer type "INTRA".
 */
using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using OblaVo.ViewModels;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReviewFransfer : ContentPage
	{
		FResponse fresponse;
		ResponseStatus response;
		public string AccountNo, BeneAccNo, Amount, Remark, BeneName, MMID, TotalBalance, tpin;
		public ReviewFransfer (string AccNo, string BenName, string BenAccNo, string Amt, string Remarks, string TotalBal, string Acctype, string Tpin)
		{
			InitializeComponent ();
			FSwitchLoginValidationsResponse fS = AppState.Current.LoginResponse;
			AccountNo = AccNo;
			AccountNumber.Text = AccNo;
			BeneAccNo = BenAccNo;
			Amount = Amt;
			Remark = Remarks;
			BeneName = BenName;
			this.tpin = Tpin;
			acctype.Text = Acctype;
			
			// If several entries match, the last one's MMID wins; if none match, MMID stays null.
			foreach (FSwitchValidationAccountDetails appvalkeys in fS.AccountDetailslst)
			{
				if (appvalkeys.PrdAcctId15Digit == AccountNo)
				{
					MMID = appvalkeys.Mmid;
				}
			}

			InitializeScreen(AccountNo, TotalBal);
		}

		private void InitializeScreen(string accountnumber, string TotalBalanceLabel)
		{
			BindingContext = new WithinBankTransferViewModel(accountnumber, TotalBalanceLabel, acctype.Text);
		}

		private async void Backbutton_Clicked(object sender, EventArgs e)
		{
			await Navigation.PopAsync();
		}

		private async void ConfirmClicked(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new Popup.SetPrimaryAccPopup(BeneName, "avatar.png", "Proceed", AccountNo, BeneAccNo, Amount, Remark, MMID, "", "", "INTRA", tpin, "", "within"), false);

		}

		string method(string fare)
		{
			string value;
			try
			{
			   decimal dp = decimal.Parse(fare,System.Globalization.CultureInfo.InvariantCulture);
			   // Parses invariantly, then formats with hi-IN grouping, so "150000" becomes
			   // ₹1,50,000.00.
			   value = string.Format(System.Globalization.CultureInfo.CreateSpecificCulture("hi-IN"),"{0:c}", dp);
			}
				catch(Exception fl)
			{
				// Input that does not parse as a decimal is shown unformatted, prefixed with the
				// rupee sign.
				value = "₹"+fare.ToString();
				fl.ToString();
			}
			return value;
		}
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            accountno.LabelBold = BeneAccNo;

			beneName.LabelBold = BeneName;
			amount.LabelBold = method(Amount);
			// The date shown is when the page appears, not when the transfer is submitted.
			date.LabelBold = DateTime.Now.ToString();
			remarks.LabelBold = Remark;
			fromaccountno.LabelBold = AccountNo;

		}
	}
}
