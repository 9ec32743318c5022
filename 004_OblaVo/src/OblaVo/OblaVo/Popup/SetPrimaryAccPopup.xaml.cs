/*
 * Shows a confirmation page for a fund transfer that displays the beneficiary name, a profile
 * image and a button label. The constructor copies the transfer details into fields and passes
 * them to a FundTransferViewModel, which becomes the binding context. The shared AppState.Otppage
 * flag is set to true while the page is built and reset to false when it disappears. Swiping or
 * pressing back closes the page as a modal without animation.
 */
using System;
using PrineRo;
using PrineRo.FHttpClient.AppState;
using OblaVo.ViewModels;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace PrineRo.Popup
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SetPrimaryAccPopup : ContentPage
	{
		public string accountNumber;
		public string BeneAccNo;
		public string Amount;
		public string Remarks;
		public string MmIdee;
		public string ifcsCode;
		public string MobileNo;
		public string txnType;
		public string tpin;
		public string Address;
		string redirectedFrom;

		public SetPrimaryAccPopup(string BenName, string imagesource, string btntext, string accNo, string BenAccNo, string amt,
		string Remark, string mmid, string ifsc, string mobNo, string type, string TPIN, string address
, string RedirectedFrom)


		{
			InitializeComponent();
			// Paired with the reset in OnDisappearing, so the flag stays true only while this page
			// is showing.
			AppState.Otppage = true;
			Titletext.Text = BenName;
			this.ProfileImage.Source = imagesource;
			btn.Text = btntext;
			accountNumber = accNo;
			BeneAccNo = BenAccNo;
			Amount = amt;
			Remarks = Remark;
			MmIdee = mmid;
			ifcsCode = ifsc;
			MobileNo = mobNo;
			txnType = type;
			tpin = TPIN;
			Address = address;
			redirectedFrom = RedirectedFrom;
			// Runs after every field is assigned, because the view model receives these values
			// once, when it is created.
			InitializeScreen();
			// Not awaited, so the stored picture may replace the passed-in image source after the
			// constructor returns.
			setProfile();
			selectedAccNo.EntryText = accountNumber;
		}
		public async void setProfile()
		{
			try
			{
				var Profile = await SecureStorage.GetAsync("ProfilePic");

				if (Device.RuntimePlatform == "Android")
				{
					if (!string.IsNullOrEmpty(Profile))
					{
						ProfileImage.Source = await SecureStorage.GetAsync("ProfilePic");
					}


					else if (string.IsNullOrEmpty(Profile))
					{
						ProfileImage.Source = "Profnew.png";
					}
				}

				else if (Device.RuntimePlatform == "iOS")
				{
					if (string.IsNullOrEmpty(Profile))
					{
						ProfileImage.Source = "profileios.png";
					}
					else
					{
						ProfileImage.Source = Profile;
					}
				}
				else
				{
					if (string.IsNullOrEmpty(Profile))
					{
						ProfileImage.Source = "Profnew.png";
					}
					else
					{
						ProfileImage.Source = await SecureStorage.GetAsync("ProfilePic");
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is discarded, so the image keeps whichever source it last had.
				ex.ToString();
			}
		}
		void InitializeScreen()
		{
			BindingContext = new FundTransferViewModel(Titletext.Text, accountNumber, BeneAccNo, Amount, Remarks, MmIdee, ifcsCode, MobileNo, txnType, tpin, Address
,redirectedFrom);
		}

        protected override void OnDisappearing()
        {
			base.OnDisappearing();
			AppState.Otppage = false;
		}

        async void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
		{
			await this.Navigation.PopModalAsync(false);
		}
		protected override bool OnBackButtonPressed()
		{
			Navigation.PopModalAsync(false);
			// Returning true marks back as handled, so the platform skips its own navigation; the
			// pop is started but not awaited.
			return true;
		}
	}
}
