/*
 * Sets up a Xamarin.Forms bill payment page bound to a BBPSViewModel. The constructor stores the
 * biller name, transaction id, convenience fee and amount-edit flag. Each time the page appears,
 * OnAppearing resets the account fields, loads the accounts list and fills the amount from
 * AppState.payment_amount. It then shows the fee read-only.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo;
using OblaVo.Views;
using OblaVo.ViewModels;
using PrineRo.FHttpClient.AppState;
using Acr.UserDialogs;

namespace OblaVo.Views.BBPS
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BBPSPaymentScreen : ContentPage
	{
		string detailsforreversal = "";
		string billAmtEnDisFlag = "";
		OblaVo.ViewModels.BBPSViewModel bbpsvm = new OblaVo.ViewModels.BBPSViewModel();
		string trans_id, BillerName, confeeresp, PaymentRefId, PaymentRefIdnew;
		string AccNum = "";
		string MMID = "";

		string billamount;
		/// <summary>
		/// InitializeScreen binds the view model before the fields are set, and the fee shown here
		/// is written again in OnAppearing.
		/// </summary>
		public BBPSPaymentScreen (string billername,string trans_id, string confeeresp,string billAmtFlag)
		{
			InitializeComponent ();
            InitializeScreen();
			billAmtEnDisFlag = billAmtFlag;
			BillerName = billername;
			this.confeeresp = confeeresp;
			this.trans_id = trans_id;
			conveniencefees.EntryText = confeeresp;
        }

		void InitializeScreen()
        {
			this.BindingContext = bbpsvm;
		}

		void Backbutton_Clicked(object sender, System.EventArgs e)
		{
			Navigation.PopAsync();
		}

        /// <summary>
        /// This runs on every appearance, including a return from a pushed page, so AccNum and MMID
        /// are cleared each time.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
			AccNum = "";
			MMID = "";
			bbpsvm.BindAccountNumber();

            Amount.Text = null;
            Amount.Text = "Bill Amount";
			accountlist.ItemsSource = bbpsvm.AccountsourceList_Data;
            // The flag must match one of these three strings exactly, including case; any other
            // value, such as an empty flag, locks the amount.
            if (billAmtEnDisFlag == "Exact and above" || billAmtEnDisFlag == "Exact and below" || billAmtEnDisFlag == "Any")
            {
                Amount.IsEnabled = true;
            }
            else
            {
                Amount.IsEnabled = false;
            }
            AppState.payment_amount = AppState.payment_amount;
            Amount.EntryText = AppState.payment_amount;

            // A null or empty fee is shown as "0.00".
            if (string.IsNullOrEmpty(confeeresp))
            {
                conveniencefees.EntryText = "0.00";
            }
            else
            {
                conveniencefees.EntryText = confeeresp;
            }

            conveniencefees.IsEnabled = false;
        }
	}
}
