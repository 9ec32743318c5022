/*
 * Loads a mini statement for one account and, on request, shows a fresh balance for it. The
 * constructor stores the account number, wires CheckBalanceCommand and starts GetMinistatement at
 * once. GetMinistatement posts a mini-statement request with the logged-in customer number and, on
 * error code 0, hands the parsed body to BindStatement, which fills StatementList_Data and the
 * balance label. CheckBalanceClicked sends a separate balance enquiry and, on success, turns
 * ButtonStack off and DisplayBalStack on, then overwrites TotalBalanceLabel with a
 * currency-formatted value. Both requests write their raw reply into the shared fresponse field.
 * GetMinistatement hides the loading dialog before each error popup, while CheckBalanceClicked
 * hides it once at the end, after any alert.
 */
using System;
using System.Collections.ObjectModel;
using ElveTro.Models;
using PrineRo.FHttpClient;
using OblaVo.Globals;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Shapes;
using Path = Xamarin.Forms.Shapes.Path;
using Xamarin.Forms;
using PrineRo.FHttpClient.AppState;
using System.Security.Cryptography;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using PrineRo.Popup;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Acr.UserDialogs;
using Plugin.Connectivity;
using PrineRo.Views;
using PrineRo.Helpers;
using System.Net.Http;
using static Android.Text.Style.TtsSpan;
using static Xamarin.Essentials.Permissions;
using OblaVo.Popup;
using System.Globalization;
using AlertConfig = Acr.UserDialogs.AlertConfig;
using Rg.Plugins.Popup.Pages;
using OblaVo.Models;

namespace OblaVo.ViewModels
{
    class MiniStatementViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the raw reply of whichever request ran last, because each call overwrites it.
        /// </summary>
        public FResponse fresponse;
        public AccountBalanceDto balanceresponse;
        /// <summary>
        /// Holds the image name for the row being built. It is a field, so its value carries over
        /// from one row to the next in BindStatement.
        /// </summary>
        public string arrowimage;
        public MiniStatementDto ministateresponse;
        /// <summary>
        /// BindStatement only appends to this collection and nothing here clears it, so rows
        /// accumulate if binding runs again.
        /// </summary>
        public ObservableCollection<StatementData> StatementList_Data { get; set; }
        public Command CheckBalanceCommand { get; }
        private string totalbalanceLabel;
        private string primaryaccountLabel;
        public string TotalBalanceLabel
        {
            get => totalbalanceLabel;
            set => SetProperty(ref totalbalanceLabel, value);
        }
        public string PrimaryAccountNumber
        {
            get => primaryaccountLabel;
            set => SetProperty(ref primaryaccountLabel, value);
        }
        /// <summary>
        /// GetMinistatement is async void and is not awaited, so the constructor returns before any
        /// statement data has arrived.
        /// </summary>
        public MiniStatementViewModel(string accountnumber)
        {
            ButtonStack = true;
            DisplayBalStack = false;
            PrimaryAccountNumber = accountnumber;
            CheckBalanceCommand = new Command(CheckBalanceClicked);
            StatementList_Data = new ObservableCollection<StatementData>();
            GetMinistatement();
        }
        private bool _buttonstack = true;
        public bool ButtonStack
        {
            get => _buttonstack;
            set => SetProperty(ref _buttonstack, value);
        }
        private bool _displaysalstack = false;
        public bool DisplayBalStack
        {
            get => _displaysalstack;
            set => SetProperty(ref _displaysalstack, value);
        }
        /// <summary>
        /// Runs as an async void command handler, so every failure has to be caught inside; nothing
        /// can await it or observe its exceptions.
        /// </summary>
        async void CheckBalanceClicked(object obj)
        {
            // The previous activity stamp is handed to TSession.sessionTimeOut before it is
            // replaced with the current time. Swapping the two lines would pass the current time
            // instead.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            UserDialogs.Instance.ShowLoading();
            try
            {
                var switchBalance = new FSwitchBalanceEnqRequest()
                {
                    AccountNumber = PrimaryAccountNumber,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber
                };
                fresponse = await new RestClient().Invoke<FSwitchBalanceEnqRequest, FResponse>(switchBalance, HeaderGlobal.Headers,"N");
                // Error code 0 marks success, and the body is then read as AccountBalanceDto JSON.
                // A null Error would throw here, landing in the general catch with the generic
                // alert.
                if (fresponse.Error.Code == 0)
                {
                    balanceresponse = JsonConvert.DeserializeObject<AccountBalanceDto>(fresponse.Body);
                    if (balanceresponse != null)
                    {
                        ButtonStack = false;
                        DisplayBalStack = true;
                        // The balance is turned to a string and reformatted by GetAsCurrency. If
                        // that string does not parse, the label shows the rupee sign followed by
                        // the raw text.
                        TotalBalanceLabel = GetAsCurrency(balanceresponse.TotalBalance.ToString());
                    }
                }
                else
                {
                    // An empty server message is replaced by the generic text, so the alert never
                    // shows blank.
                    if (fresponse.Error.Message == "")
                    {
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    }
                    else
                    {
                        await AlertService.ShowErrorAlert(fresponse.Error.Message);
                    }
                }
            }
            catch (RestClientException ex)
            {
                // Only a RestClientException resets the flags, so the check-balance button area
                // comes back. The general catch leaves both flags as they were.
                UserDialogs.Instance.HideLoading();
                ButtonStack = true;
                DisplayBalStack = false;
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            // This runs after the try on every path that reaches it, so the dialog is hidden even
            // when a catch has already hidden it.
            UserDialogs.Instance.HideLoading();
        }
        public async void GetMinistatement()
        {
            try
            {
                var client = new RestClient();
                var ministatement = new FSwitchMiniStatementRequest()
                {
                    AccountNumber = PrimaryAccountNumber,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber
                };
                // The shared field is cleared before sending, so the null check below sees only
                // this request's reply.
                fresponse = null;
                UserDialogs.Instance.ShowLoading();
                fresponse = await client.Invoke<FSwitchMiniStatementRequest, FResponse>(ministatement, HeaderGlobal.Headers,"N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        // An empty or null message becomes the generic text before the code is
                        // checked, so the error popup in the else branch always has text to show.
                        fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                        if (fresponse.Error.Code == 0)
                        {
                            ministateresponse = JsonConvert.DeserializeObject<MiniStatementDto>(fresponse.Body);
                            // On this path BindStatement is what hides the loading dialog.
                            if (ministateresponse != null)
                            {
                                BindStatement();
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            // The statement page is popped without awaiting, and the error popup
                            // is then pushed over whatever page lies underneath.
                            _ = NavigationService.PopAsync();
                            var pop = new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, PrineRo.Popup.ErrorPopup.OKCancelButtons.OKCancelButton);
                            await PopupNavigation.Instance.PushAsync(pop, true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        var pop = new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, PrineRo.Popup.ErrorPopup.OKCancelButtons.OKCancelButton);
                        await PopupNavigation.Instance.PushAsync(pop, true);
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    var pop = new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, PrineRo.Popup.ErrorPopup.OKCancelButtons.OKCancelButton);
                    await PopupNavigation.Instance.PushAsync(pop, true);
                }
            }
            catch (RestClientException ex)
            {
                // As in CheckBalanceClicked, only the RestClientException path resets the button
                // and balance flags.
                ButtonStack = true;
                DisplayBalStack = false;
                UserDialogs.Instance.HideLoading();
                var pop = new PrineRo.Popup.ErrorPopup($"{AppState.Something_Went_Wrong}", PrineRo.Popup.ErrorPopup.OKCancelButtons.OKButton);
                await PopupNavigation.Instance.PushAsync(pop, true);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                var pop = new PrineRo.Popup.ErrorPopup($"{AppState.Something_Went_Wrong}", PrineRo.Popup.ErrorPopup.OKCancelButtons.OKButton);
                await PopupNavigation.Instance.PushAsync(pop, true);
            }
        }

        /// <summary>
        /// Sets the label to the rupee sign and the balance's plain ToString, with none of
        /// GetAsCurrency's formatting, then appends one StatementData row per transaction. The
        /// loading dialog is hidden once all rows are added.
        /// </summary>
        public async void BindStatement()
        {
            try
            {
                TotalBalanceLabel = "₹ " + ministateresponse.TotalBalance.ToString();
                foreach (var list in ministateresponse.TransactionLists)
                {
                    // Type "D" gets downgreenarrow.png and "C" gets upredarrow.png. Any other type
                    // reuses the image left in arrowimage by the last row that set it, which is
                    // null if no earlier row has set it.
                    if (list.Type == "D")
                    {
                        arrowimage = "downgreenarrow.png";
                    }
                    else if (list.Type == "C")
                    {
                        arrowimage = "upredarrow.png";
                    }
                    string date = list.TrnDate;
                    // The date and description are passed through as received, and only the amount
                    // is formatted.
                    StatementList_Data.Add(new StatementData() { Date = date, UPIDetails = list.Descb, ChequeNo = list.InstrumentNo, InOut = arrowimage, Amount = GetAsCurrencyinc(list.Amount.ToString()) });
                }
                UserDialogs.Instance.HideLoading();
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }
        /// <summary>
        /// Parses the text with the invariant culture, then formats it as currency using the hi-IN
        /// culture's currency pattern. If parsing fails, the rupee sign is prefixed to the raw
        /// text, so "abc" gives "₹abc". A null argument is not absorbed: the catch calls
        /// fare.ToString(), which throws out of the method.
        /// </summary>
        internal static string GetAsCurrency(string fare)
        {
            string formattedAmount;
            try
            {
                decimal amount = decimal.Parse(fare, CultureInfo.InvariantCulture);
                formattedAmount = string.Format(new CultureInfo("hi-IN"), "{0:c}", amount);
            }
            catch (Exception ex)
            {
                formattedAmount = "₹" + fare.ToString();
                ex.ToString();
            }
            return formattedAmount;
        }
        /// <summary>
        /// Follows the same steps as GetAsCurrency and is used for each statement row's amount.
        /// </summary>
        internal static string GetAsCurrencyinc(string fare)
        {
            string formattedAmount;
            try
            {
                decimal amount = decimal.Parse(fare, CultureInfo.InvariantCulture);
                formattedAmount = string.Format(new CultureInfo("hi-IN"), "{0:c}", amount);
            }
            catch (Exception ex)
            {
                formattedAmount = "₹" + fare.ToString();
                ex.ToString();
            }
            return formattedAmount;
        }
    }
    /// <summary>
    /// A single display row of the statement, with every value already turned into text for
    /// binding.
    /// </summary>
    public class StatementData
    {
        public string Date { get; set; }
        public string UPIDetails { get; set; }
        public string ChequeNo { get; set; }
        /// <summary>
        /// Holds an image file name chosen from the transaction type, not a direction flag.
        /// </summary>
        public string InOut { get; set; }
        public string Amount { get; set; }
    }
}
