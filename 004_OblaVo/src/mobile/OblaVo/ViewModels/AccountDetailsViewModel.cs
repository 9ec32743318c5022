/*
 * Backs an account screen that shows the balance and emails an account statement for a chosen date
 * range. The constructor takes the account number and an initial balance string.
 * CheckBalanceClicked fetches the current balance from the server and then swaps the visible panel
 * from the button stack to the balance stack. OnEmailstatement validates the From and To dates in
 * a fixed order, stopping at the first failure and raising the matching error flag. Only then does
 * it send the statement request to the logged-in customer's email address, reporting the outcome
 * through a success or error popup.
 */
using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Net.Http;
using Xamarin.Forms;
using Acr.UserDialogs;
using ElveTro.Models;
using Newtonsoft.Json;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;

namespace OblaVo.ViewModels
{
    class EmailStatementViewModel : BaseViewModel
    {
        FResponse fresponse;
        ResponseStatus ResponseStatusresponse;
        AccountBalanceDto AccountBalanceDtoresponse;
        /// <summary>
        /// Backing fields for the bindable account number and the two date strings, which hold the
        /// dates exactly as typed.
        /// </summary>
        string _accountno, _fromdate, _tilldate;
        bool _fromadateerror;
        string _fromdateerrortext;
        string _tilldateerrortext;
        /// <summary>
        /// These back ButtonStack and DisplayBalStack, which are always set to opposite values: one
        /// shows the check-balance button and the other shows the balance.
        /// </summary>
        bool _buttonstack, _displaysalstack;
        bool _tilldateerror;
        /// <summary>
        /// Captured from AppState at construction; its EmailId is the address the statement is sent
        /// to.
        /// </summary>
        public ElveTro.Models.FSwitchLoginValidationsResponse storeloginresponse;
        string _totalbalance;
        public string Fromdate
        {
            get
            {

                return _fromdate;
            }
            set { SetProperty(ref _fromdate, value); }
        }
        public bool FromDateError
        {
            get { return _fromadateerror; }
            set { SetProperty(ref _fromadateerror, value); }
        }
        public string FromDateErrorText
        {
            get { return _fromdateerrortext; }
            set { SetProperty(ref _fromdateerrortext, value); }
        }
        public string TillDateErrorText
        {
            get { return _tilldateerrortext; }
            set { SetProperty(ref _tilldateerrortext, value); }
        }
        public Command EmailStatementScreencommand { get; }
        public Command CheckBalanceCommand { get; set; }
        public bool ButtonStack
        {
            get { return _buttonstack; }
            set { SetProperty(ref _buttonstack, value); }
        }
        public bool DisplayBalStack
        {
            get { return _displaysalstack; }
            set { SetProperty(ref _displaysalstack, value); }
        }
        public bool TillDateError
        {
            get { return _tilldateerror; }
            set { SetProperty(ref _tilldateerror, value); }
        }
        public string Tilldate
        {
            get { return _tilldate; }
            set {
                SetProperty(ref _tilldate, value);
            }
        }
        public PrineRo.Components.FinDateTextField fromdate { get; set; }
        public PrineRo.Components.FinDateTextField tilldate { get; set; }

        public String PrimaryAccountNumber
        {
            get
            {
                return _accountno;
            }
            set
            {
                SetProperty(ref _accountno, value);
            }
        }
        public string TotalBalanceLabel
        {
            get
            {
                return _totalbalance;
            }
            set
            {
                SetProperty(ref _totalbalance, value);
            }
        }
        public ResponseStatus Emailstatementresponse { get; set; }
        public string accountnumber { get; set; }
        /// <summary>
        /// Today's date, captured when the view model is created; the future-date checks compare
        /// against this value, not against the time of the tap.
        /// </summary>
        DateTime currentDate = DateTime.Today;
        /// <summary>
        /// The balance shown starts as the passed string with a rupee prefix, so "500.00" becomes
        /// "₹ 500.00".
        /// </summary>
        public EmailStatementViewModel(string accountnumber, string TotalBalance)
        {
            ButtonStack = true;
            DisplayBalStack = false;
            storeloginresponse = AppState.Current.LoginResponse;
            EmailStatementScreencommand = new Command(OnEmailstatement);
            CheckBalanceCommand = new Command(CheckBalanceClicked);
            PrimaryAccountNumber = accountnumber;
            TotalBalanceLabel = "₹ " + TotalBalance;
        }
        /// <summary>
        /// Asks the server for the balance of PrimaryAccountNumber for the logged-in customer; a
        /// successful reply with a parseable body shows the balance panel with the new
        /// TotalBalance.
        /// </summary>
        async private void CheckBalanceClicked(object obj)
        {
            UserDialogs.Instance.ShowLoading();
            try
            {

                FSwitchBalanceEnqRequest request = new FSwitchBalanceEnqRequest
                {
                    AccountNumber = PrimaryAccountNumber,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber

                };
                // A response counts as success only if its Error is non-null with Code 0; a null
                // Error is treated as a generic failure.
                fresponse = await new RestClient().Invoke<FSwitchBalanceEnqRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers);
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            AccountBalanceDtoresponse = JsonConvert.DeserializeObject<AccountBalanceDto>(fresponse.Body);
                            if (AccountBalanceDtoresponse != null)
                            {
                                ButtonStack = false;
                                DisplayBalStack = true;
                                TotalBalanceLabel = "₹ " + AccountBalanceDtoresponse.TotalBalance.ToString();
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                }
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                // A transport failure brings the check-balance button back, while other failures
                // leave the panels as they were.
                ButtonStack = true;
                DisplayBalStack = false;
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));

            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
            }
            // Runs after every path that completes, including those that already hid the dialog,
            // so the loading indicator is gone however the request ended.
            UserDialogs.Instance.HideLoading();
        }
        /// <summary>
        /// Validates the date range before sending, in this order: placeholders, parsing, dates
        /// after today, then From after To. Each failure raises the flag of the field at fault and
        /// returns, so only one check's error shows per tap, except when both fields are unset.
        /// </summary>
        async private void OnEmailstatement(object obj)
        {
            // "DD MM YYYY" is treated as an unset field; when both fields are unset, both errors
            // are raised together.
            if (Fromdate == "DD MM YYYY" && Tilldate == "DD MM YYYY")
            {
                // Each flag is reset to false before being set to true, so it turns on again even
                // if it was already set, and the view sees a change on every invalid tap.
                FromDateError = false;
                TillDateError = false;
                FromDateError = true;
                TillDateError = true;
                return;
            }
            else if (Fromdate == "DD MM YYYY")
            {
                FromDateError = false;
                FromDateError = true;
                return;
            }
            else { FromDateError = false; }
            if (Tilldate == "DD MM YYYY")
            {
                TillDateError = false;
                TillDateError = true;
                return;
            }
            else { TillDateError = false; }
            DateTimeFormatInfo dtFormat = new DateTimeFormatInfo();
            // Parsing uses day/month/year as the short date pattern, so in a value like 05/04 the
            // day comes first.
            dtFormat.ShortDatePattern = "dd/MM/yyyy";
            DateTime Fromdt, Tilldt;
            if (!DateTime.TryParse(Fromdate, dtFormat, DateTimeStyles.None, out Fromdt))
            {
                FromDateError = false;
                FromDateError = true;
                return;
            }
            if (!DateTime.TryParse(Tilldate, dtFormat, DateTimeStyles.None, out Tilldt))
            {
                TillDateError = false;
                TillDateError = true;
                return;
            }
            // Typed dates without a time parse as midnight, so a From or To date equal to today
            // passes and only later days fail.
            if (Fromdt > Convert.ToDateTime(currentDate))
            {
                FromDateError = false;
                FromDateError = true;
                // Only these range errors set the error text; the placeholder and parse failures
                // above leave whatever text was set before.
                FromDateErrorText = "From Date Should Not Be Greater Than Today";
                return;
            }
            if (Tilldt > Convert.ToDateTime(currentDate))
            {
                TillDateError = false;
                TillDateError = true;
                TillDateErrorText = "To Date Should Not Be Greater Than Today";
                return;
            }
            if (Fromdt > Tilldt)
            {
                FromDateError = false;
                FromDateError = true;
                FromDateErrorText = "From Date Should Not Be Greater Than To Date";
                return;
            }

            // The body joins the account number and the two dates as typed with "|"
            // (account|from|to), and the mail goes to the address from the login response captured
            // in the constructor.
            FSwitchEmailStatementRequest request = new FSwitchEmailStatementRequest { EmailId = storeloginresponse.EmailId, Subject = "Account Statement", Body = PrimaryAccountNumber + "|" + Fromdate + "|" + Tilldate };
            try
            {

                RestClient restclient = new RestClient();
                UserDialogs.Instance.ShowLoading();
                fresponse = await restclient.Invoke<FSwitchEmailStatementRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers);
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        // A body that decodes to a ResponseStatus means success; one that decodes
                        // to null shows "No Data Found!!!".
                        if (fresponse.Error.Code == 0)
                        {
                            ResponseStatusresponse = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                            if (ResponseStatusresponse != null)
                            {
                                UserDialogs.Instance.HideLoading();
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup("Send Successfully", 0));
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup("No Data Found!!!", 0));
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));

                }
            }

            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                if (ex.StatusCode == 400)
                {
                    UserDialogs.Instance.HideLoading();
                }
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
            }
        }
    }
}
