/*
 * Shows the details of one fixed or recurring deposit and offers actions on it. On appearing, the
 * page loads a RecordList, either from the summary tab's cached FDLIst or from the view model's
 * getfdDetails. It shows or hides the share, pay and download controls based on the account type
 * and product code, formats the amounts, and binds the record. The button handlers reuse that
 * record and accountnumber to request closure, share account details as text, open a repayment
 * transfer page, or fetch branch and address data and build a PDF receipt through a platform
 * service. AppState.PDFPage is set during the receipt flow and cleared when the page disappears.
 */
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using OblaVo.Popup;
using OblaVo.ViewModels;
using PrineRo.Popup;
using Rg.Plugins.Popup.Services;
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.Globals;
using System.IO;
using Acr.UserDialogs;
using PrineRo.Interfaces;
using Newtonsoft.Json;

namespace OblaVo.Views.OtherServices.FD
{
	/// <summary>
	/// Represents a DetailedFDViewScreen.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DetailedFDViewScreen : ContentPage
	{
		/// <summary>
		/// Copied from AppState.AccNumber in the constructor and used as the deposit account for
		/// the detail lookup, closure, sharing, repayment and the receipt request.
		/// </summary>
		public string accountnumber;
		FDRDOptionsViewModel fdrdvm = new FDRDOptionsViewModel();

		/// <summary>
		/// Replaced in OnAppearing; handlers read this field later, so they see the empty instance
		/// if loading failed.
		/// </summary>
		public RecordList FdDetailList = new RecordList();
		/// <summary>
		/// Initializes a new instance of the DetailedFDViewScreen class.
		/// </summary>
		public DetailedFDViewScreen()
		{
			InitializeComponent();
			accountnumber = AppState.AccNumber;
			// Resets the view model's static flag to "0" every time this page is constructed.
			FDRDOptionsViewModel.DontCallAPIFlag = "0";
			accname.Text = AppState.Current.LoginResponse.CustomerName;
			cifid.Text = AppState.Current.LoginResponse.CustomerNumber;
			accname.Text = AppState.Current.LoginResponse.CustomerName;

		}

		private async void backbutton_Clicked(object sender, EventArgs e)
		{
			await Navigation.PopAsync();
		}

		private void Downloadpdf_Tapped(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Parses the text with the invariant culture and formats it as currency under the hi-IN
		/// culture, e.g. "150000.5" becomes "₹1,50,000.50". If parsing throws, the raw text gets a
		/// rupee sign in front instead, so "abc" becomes "₹abc".
		/// </summary>
		private string method(string fare)
		{
			string orgFare;
			try
			{
				decimal DecFare = decimal.Parse(fare, CultureInfo.InvariantCulture);
				orgFare = String.Format(new CultureInfo("hi-IN"), "{0:c}", DecFare);
			}
			catch(Exception e)
			{
				orgFare = "₹" + fare.ToString();
				e.ToString();
			}
			return orgFare;
		}
		protected override async void OnAppearing()
		{
			try
			{
				// Both the success path and the catch hide this loader.
				UserDialogs.Instance.ShowLoading(" ");
				// In single account view the record already loaded by TDAccountTab is reused and
				// no service call is made.
				if(AppState.FDAccountView == "SingleaccountView")
				{
					FdDetailList = OblaVo.Views.AccountSummery.TDAccountTab.FDLIst;
				}
				else
				{
					FdDetailList = await fdrdvm.getfdDetails(accountnumber);
				}
				// The share button shows only when the type is not exactly "Term Deposit"; the
				// comparison is case-sensitive.
				if (FdDetailList.accountType != "Term Deposit")
				{
					sharebtn.IsVisible = true;

				}
				else
				{
					sharebtn.IsVisible = false;
				}
				// Products RDGFI and RDOGP get the pay button and lose the download control; every
				// other product gets the reverse.
				if (FdDetailList.AccountProduct == "RDGFI" || FdDetailList.AccountProduct == "RDOGP")
				{
					paybtn.IsVisible = true;
					downloadadv.IsVisible = false;

				}
				else
				{
					paybtn.IsVisible = false;
					downloadadv.IsVisible = true;
				}
				RateOfInterest.Text = FdDetailList.RateOfInterest.ToString("0.00") + "%";
				// A null month count shows "0 Month"; otherwise it is converted to an int, so 12
				// gives "12 Months".
				depomonth.Text = FdDetailList.DepositPeriodMonths == null ? "0 Month" : Convert.ToInt32(FdDetailList.DepositPeriodMonths).ToString() + " Months";
				// Joins months and days, e.g. 12 and 15 give "12 Months 15 Days"; this text is
				// also passed into the PDF receipt.
				depoday.Text = (FdDetailList.DepositPeriodMonths == null ? "0 Month" : Convert.ToInt32(FdDetailList.DepositPeriodMonths).ToString() + " Months" + " ") + (FdDetailList.DepositPeriodDays == null ? "0 Day" : Convert.ToInt32(FdDetailList.DepositPeriodDays).ToString() + " Days");
				DisburseAmount.Text = FdDetailList.DisburseAmount.ToString()==null? "0.00" : method(FdDetailList.DisburseAmount.ToString()).ToString();
				EMIAmount.Text = method(FdDetailList.EMIAmount.ToString());
				Maturityamount.Text = FdDetailList.MaturityValueAmount.ToString() == null ? "0.00" : method(FdDetailList.MaturityValueAmount.ToString());
				overDueAmount.Text = FdDetailList.overDueAmount== null ? "0.00" : method(FdDetailList.overDueAmount.ToString());
				depositamt.Text = FdDetailList.DepositAmount == null ? "0.00" : method(FdDetailList.DepositAmount.ToString());
				// The binding is set after the explicit labels, so XAML bindings read the same
				// record.
				BindingContext = FdDetailList;
				UserDialogs.Instance.HideLoading();
			}
			catch(Exception ex)
			{
				// Any failure only hides the loader, leaving whatever labels were already set.
				UserDialogs.Instance.HideLoading();
				ex.ToString();
			}
		}
		private async void Button_Clicked(object sender, EventArgs e)
		{
			// Closure proceeds only if the user answers "Yes".
			var confirm = await DisplayAlert("Confirm", "Note: Premature closure of your FD/RD will lead to reduction of interest paid. The maturity amount will be principal and interest as per the interest slab applicable for the deposit tenure held with the Bank. Also penalty will be applicable for premature closure of deposits whose value is Rs.5.00 lakhs and above.\r\n \nAre you sure you want to close the deposit account?", "Yes", "No");
			if (confirm)
			{
				UserDialogs.Instance.ShowLoading("");
				try
				{
					UserDialogs.Instance.ShowLoading("");
					RestClient restClient = new RestClient();
					var number = await SecureStorage.GetAsync("MobileNumber");
					// The closure request carries only the account number and the fixed request
					// type "ACCTCLOSURE".
					var request = new FSwitchDepClosureRequest
					{
						DepositAcctNo = accountnumber,
						RequestType = "ACCTCLOSURE"
					};

					FResponse response = null;
					response = await restClient.Invoke<FSwitchDepClosureRequest, FResponse>(request,Globals.HeaderGlobal.Headers,"N");

					if (response != null)
					{
						if (response.Error != null)
						{
							// An error code of 0 counts as success, and the server's message is
							// shown in a success popup; the loader is hidden at the end of the
							// handler.
							if (response.Error.Code == 0)
							{
								await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup(response.Error.Message, 1), true);
							}
							else
							{
								UserDialogs.Instance.HideLoading();
								await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message, 0), true);
							}
						}
						else
						{
							UserDialogs.Instance.HideLoading();
							if (response.Error.Message != null)
							{
								await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message, 0), true);
							}
							else
							{
								await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
							}
						}
					}
					else
					{
						UserDialogs.Instance.HideLoading();
						if (response.Error.Message != null)
						{
							await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message, 0), true);
						}
						else
						{
							await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
						}
					}
				}
				catch (Exception ex)
				{
					UserDialogs.Instance.HideLoading();
					await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
				}
				// This final hide runs after every branch, including the catch.
				UserDialogs.Instance.HideLoading();
			}

		}

		private async void Button_Clicked_1(object sender, EventArgs e)
		{
			string custId = cifid.Text;
			string accNumber = accountnumber;
			// The branch code is left-padded with zeros to four characters and appended to the
			// fixed prefix, e.g. "12" becomes "0012".
			string _ifscCode = "UBIN0CG" + FdDetailList.BrchCd.PadLeft(4, '0');
			var text = "Customer ID" + " : " + custId + "\n" + "Account Number" + " : " + accNumber + "\n" + "IFSC Code" + ": " + _ifscCode;
			await ShareText(text);
		}
		public async System.Threading.Tasks.Task ShareText(string text)
		{
			await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest
			{
				Text = text,
				Title = "Share your Account Details"
			});
		}

		private async void paybtn_Clicked(object sender, EventArgs e)
		{
			// Navigates only when EMIAmount converts to a non-empty string; the deposit amount is
			// passed as a string with fromNav set to "fd".
			if (!string.IsNullOrEmpty(Convert.ToString((FdDetailList.EMIAmount))))
				await Navigation.PushAsync(new OblaVo.Views.Transfer.loanRepaymenttransfer(accountnumber, "", FdDetailList.accountType, Convert.ToString(FdDetailList.DepositAmount), fromNav: "fd", paymentType: ""));
		}

		private async void sharebtn_Clicked(object sender, EventArgs e)
		{
			// Set for the receipt flow and cleared in OnDisappearing.
			AppState.PDFPage = true;
			// These defaults go into the PDF if the lookup fails: an empty address and single
			// spaces for branch name, branch code and customer id.
			string CustomerAddress = "";
			string Branchname = " ";
			string Brachcode = " ";
			string custid = " ";
			try
			{
				var request = new FSwitchDebitCardReqRequest
				{
					AccountNumber = accountnumber,
					ReqType = "INSERT"
				};
				RestClient restClient = new RestClient();
				UserDialogs.Instance.ShowLoading("");
				// The response body is deserialized into DebitCardReqResponse to obtain the branch
				// and address fields.
				FResponse response = await restClient.Invoke<FSwitchDebitCardReqRequest, FResponse>(request, Globals.HeaderGlobal.Headers,"N");
				if (response != null)
				{
					if (response.Error != null)
					{
						if (response.Error.Code == 0)
						{
							var UserDetails = JsonConvert.DeserializeObject<DebitCardReqResponse>(response.Body);
							if(UserDetails != null)
							{
								UserDialogs.Instance.HideLoading();
								Branchname = UserDetails.BranchName;
								Brachcode = UserDetails.BranchId;
								custid = UserDetails.customerId;
								// Builds the address as "Add1, Add2, Add3, City, State-PinCode".
								CustomerAddress = UserDetails.Add1+", "+ UserDetails.Add2 + ", " + UserDetails.Add3 + ", " + UserDetails.City + ", " + UserDetails.State + "-" + UserDetails.PinCode;
							}
							else
							{
								UserDialogs.Instance.HideLoading();
								await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message, 0), true);
							}
						}
						else
						{
							UserDialogs.Instance.HideLoading();
							await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message, 0), true);
						}
					}
					else
					{
						UserDialogs.Instance.HideLoading();
						await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message, 0), true);
					}
				}
			
			}
			catch (RestClientException rce)
			{
				UserDialogs.Instance.HideLoading();
				rce.ToString();
				await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
			}
			catch (Exception ex)
			{
				UserDialogs.Instance.HideLoading();
				await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
				ex.ToString();
			}
			// PDF generation runs even after a failed lookup or an error popup, using whatever
			// values are set by then.
			UserDialogs.Instance.ShowLoading("Generating PDF");
			// The header image is read from an embedded resource in the App assembly and handed to
			// the generator.
			Stream file = typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream("OblaVo.Assests.Header.png");

			// The platform service's return value is kept and later passed to OpenPdf if the user
			// chooses to download.
			string test = DependencyService.Get<TDSInterface>().FDReportPDF(FdDetailList, CustomerAddress, Branchname, Brachcode, custid, depoday.Text,file);
			UserDialogs.Instance.HideLoading();
			if (await DisplayAlert(AppState.BankName, "Receipt Generated Successfully. Do you want to download ?", "Yes", "No"))

			{
				DependencyService.Get<TDSInterface>().OpenPdf(test);
			}
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Clears the flag set by sharebtn_Clicked.
			AppState.PDFPage = false;
		}
	}
}
