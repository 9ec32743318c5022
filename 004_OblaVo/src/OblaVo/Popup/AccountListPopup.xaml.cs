/*
 * Shows the user's accounts in a popup list bound to AccountListViewModel and, when one is tapped,
 * closes the popup and opens a follow-up screen for that account. The screen is chosen by the code
 * string the opener passes to the constructor and keeps in navvalue. Statement screens receive
 * this popup's totalbalance field. Transfer screens instead read the balance from static fields on
 * TransferPageViewModel or NeftrtgsViewModel. Swiping the popup dismisses it without opening
 * anything.
 */
using ElveTro.Models;
using Acr.UserDialogs;
using FinCommon.Components;
using PrineRo.FHttpClient.AppState;
using PrineRo.Views;
using PrineRo.Views.OtherInfo;
using PrineRo.Views.Transfer;
using OblaVo.DependencyServices;
using OblaVo.Models;
using OblaVo.ViewModels;
using OblaVo.Views.OtherInfo;
using OblaVo.Views.Transfer;
using Rg.Plugins.Popup.Services;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Popup

{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class AccountListPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Selection code from the opener. Only "M", "E", "EM", "WBT", "OBT", "OwnAccountTransfer",
        /// "NEFT" and "RTGS" lead to a screen; any other value, including null from the
        /// parameterless constructor, makes a tap do nothing.
        /// </summary>
        public string navvalue;

        /// <summary>
        /// Assigned from outside this class; read only by the "E" and "EM" branches.
        /// </summary>
        public String totalbalance;

        public FResponse fresponse;
        public AccountBalanceDto balanceresponse;
        public IAlertService AlertService { get; private set; }

        /// <summary>
        /// Leaves both BindingContext and navvalue unset, so the list gets no items from a view
        /// model and a selection opens no screen.
        /// </summary>
        public AccountListPopup()
        {
            InitializeComponent();

            AlertService = DependencyService.Get<IAlertService>();
        }
        public AccountListPopup(string navigatedfrom)
        {
            InitializeComponent();
            AlertService = DependencyService.Get<IAlertService>();
            // The view model set here supplies the list items; the selection code is stored right
            // after.
            InitializeScreen();
            navvalue = navigatedfrom;
        }
        private void InitializeScreen()
        {
            BindingContext = new AccountListViewModel();
        }

        /// <summary>
        /// Any swipe closes the popup with animation and opens no account screen.
        /// </summary>
        private void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
        {
            Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
        }

        /// <summary>
        /// Parses fare with invariant culture, so "." is the decimal point, then formats it as
        /// hi-IN currency: "123456.5" becomes "₹1,23,456.50". Text that fails to parse, such as
        /// "12,50" or "abc", is returned as-is with "₹" in front.
        /// </summary>
        private String method(string fare)
        {
            string ress;

            try
            {
                var price = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);

                ress = String.Format(new CultureInfo("hi-IN"), "{0:c}", price);
            }
            catch (Exception ex)
            {
                ress = "₹" + fare.ToString();
                ex.ToString();
            }
            return ress;

        }

        /// <summary>
        /// Each branch checks SelectedItem for null because ListView raises ItemSelected with a
        /// null item when the selection is cleared. The navvalue comparisons are exact and cannot
        /// overlap, so at most one branch runs per tap.
        /// </summary>
        async private void accountlist_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (accountlist.SelectedItem != null && navvalue == "M")
            {
                var accountData = e.SelectedItem as AccountData;
                // The popup is removed before the statement screen is pushed, so the new page is
                // not opened underneath it.
                Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                await Navigation.PushAsync(new MiniStatementScreen(accountData.PrdAcctId15Digit, accountData.Accounttype));
            }
            else if (accountlist.SelectedItem != null && navvalue == "E")
            {
                var accountData = e.SelectedItem as AccountData;
                Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                await Navigation.PushAsync(new StatementScreen(accountData.PrdAcctId15Digit, totalbalance, accountData.Accounttype, accountData.IFSC));
            }
            else if (accountlist.SelectedItem != null && navvalue == "EM")
            {
                var accountData = e.SelectedItem as AccountData;
                // A loading indicator covers the push of the email statement screen and is hidden
                // once the push completes.
                UserDialogs.Instance.ShowLoading();
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                await Navigation.PushAsync(new EmailStatementScreen(accountData.PrdAcctId15Digit, totalbalance));
                UserDialogs.Instance.HideLoading();

            }
            #region Transfer
            else if (accountlist.SelectedItem != null && navvalue == "WBT")
            {
                var accountData = e.SelectedItem as AccountData;
                try
                {

                    Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                    // Uses the static balance held by TransferPageViewModel, not this popup's
                    // totalbalance.
                    await Navigation.PushAsync(new WithinBankTransfer(accountData.PrdAcctId15Digit, TransferPageViewModel.totalbalance, accountData.Accounttype));

                }
                catch (Exception ex)
                {
                    // Hides any loading indicator before reporting the failure through
                    // AlertService. The OBT and NEFT branches show an ErrorPopup instead.
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    ex.ToString();

                }
            }
            else if (accountlist.SelectedItem != null && navvalue == "OBT")
            {
                var accountData = e.SelectedItem as AccountData;
                try
                {
                    UserDialogs.Instance.HideLoading();

                    Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                    // This is the only branch that records "Transfer" in the shared static
                    // DashboardViewModel.Flags before its screen opens.
                    DashboardViewModel.Flags = "Transfer";
                    await Navigation.PushAsync(new ImpsAccountTransfer(accountData.PrdAcctId15Digit, TransferPageViewModel.totalbalance, accountData.Accounttype));

                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong));

                    ex.ToString();

                }
            }
            else if (accountlist.SelectedItem != null && navvalue == "OwnAccountTransfer")
            {
                var accountData = e.SelectedItem as AccountData;
                try
                {

                    Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                    // The static Backflag is reset before the screen is constructed, so the new
                    // instance sees false.
                    OwnAccountFundTransferScreen.Backflag = false;
                    await Navigation.PushAsync(new OwnAccountFundTransferScreen(accountData.PrdAcctId15Digit, TransferPageViewModel.totalbalance, accountData.Accounttype));
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    ex.ToString();

                }
            }
            else if (accountlist.SelectedItem != null && navvalue == "NEFT")
            {
                var accountData = e.SelectedItem as AccountData;
                try
                {

                    Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                    // The NEFT and RTGS branches take the balance from NeftrtgsViewModel rather
                    // than TransferPageViewModel.
                    await Navigation.PushAsync(new NeftFundTransferScreen(accountData.PrdAcctId15Digit, NeftrtgsViewModel.totalbalance, accountData.Accounttype));

                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong));

                    ex.ToString();

                }
            }

            else if (accountlist.SelectedItem != null && navvalue == "RTGS")
            {
                var accountData = e.SelectedItem as AccountData;
                try
                {

                    Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                    await Navigation.PushAsync(new RTGSFundTransferScreen(accountData.PrdAcctId15Digit, NeftrtgsViewModel.totalbalance, accountData.Accounttype));

                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    ex.ToString();

                }
            }

            #endregion
        }
    }
}
