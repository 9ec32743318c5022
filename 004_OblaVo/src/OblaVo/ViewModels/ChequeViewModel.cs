/*
 * Drives the cheque screens in one of three modes fixed at construction: requesting a cheque book,
 * stopping a cheque, or asking for a cheque's status. The constructor takes the login response
 * from AppState and fills the account list from its account details. The single ChequeCommand then
 * runs the checks for the current mode, builds a request from the bound fields, sends it through
 * RestClient.Invoke with HeaderGlobal.Headers, and reports the reply through alerts or error
 * popups. OnAccountChange sends an INSERT request for the chosen account and stores the returned
 * customer and branch addresses in static fields on ChequeRequestPage. Request mode later copies
 * those fields into its own request, so in that mode an account should be chosen before
 * submitting. Request mode also submits only while the static termcheque flag is true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElveTro.Models;
using PrineRo;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using OblaVo.Globals;
using Newtonsoft.Json;
using Plugin.Settings;



namespace OblaVo.ViewModels
{
    using System;
    using Acr.UserDialogs;
    using ElveTro.Models;
    using PrineRo.FHttpClient;
    using OblaVo.Globals;
    using OblaVo.Views.OtherInfo;
    using Newtonsoft.Json;
    using Plugin.Settings;
    using Rg.Plugins.Popup.Services;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Text.RegularExpressions;
    using Xamarin.Forms;

    /// <summary>
    /// Each setter below stores its value through SetProperty from BaseViewModel. The view binds to
    /// the error flag and text pairs to show messages beside the matching inputs.
    /// </summary>
    internal class ChequeViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts empty rather than null. Either way string.IsNullOrEmpty treats the account as not
        /// yet chosen, and every mode rejects the click until one is picked.
        /// </summary>
        private string _accountnumberpicker = "";

        /// <summary>
        /// The first field each mode checks. It is sent as AccountNumber in all three request
        /// types.
        /// </summary>
        public String SelectedAccountNumber
        {
            get => _accountnumberpicker;

            set => SetProperty(ref _accountnumberpicker, value);
        }

        /// <summary>
        /// Starts empty, so the stop and status modes report a missing instrument number until the
        /// user types one.
        /// </summary>
        private string _chequenoentry = "";
        /// <summary>
        /// The instrument number used by the stop and status modes. It must be exactly six
        /// characters from 0 to 9: "012345" passes, "12345" fails the length check, and "12a456"
        /// fails the digit pattern.
        /// </summary>
        public String ChequeNoEntry
        {
            get { return _chequenoentry; }
            set
            {
                SetProperty(ref _chequenoentry, value);
            }
        }

        /// <summary>
        /// Starts empty, so the stop mode reports a missing reason until one is chosen.
        /// </summary>
        private string _reasonentry = "";
        /// <summary>
        /// Only tested for being non-empty in stop mode. The Remark actually sent is read from
        /// ChequePopup.reasonValue, not from this property.
        /// </summary>
        public String ReasonEntry
        {
            get { return _reasonentry; }
            set
            {
                SetProperty(ref _reasonentry, value);
            }
        }
        /// <summary>
        /// Backing field for the instrument-number error flag shared by the stop and status modes.
        /// </summary>
        private bool _chequenoerror;
        public bool ChequeNoHasError
        {
            get { return _chequenoerror; }
            set
            {
                SetProperty(ref _chequenoerror, value);
            }
        }

        /// <summary>
        /// Backing field for the message shown when no account is selected.
        /// </summary>
        private string accountErrorText;
        public string AccountErrorText
        {
            get { return accountErrorText; }
            set
            {
                SetProperty(ref accountErrorText, value);
            }
        }
        /// <summary>
        /// Starts true so the submit button is usable when the screen opens.
        /// </summary>
        private bool _chequecommandenable = true;


        /// <summary>
        /// Set to false just before a request is sent. Each branch that handles a reply or a caught
        /// exception sets it back to true, so it is false only while a call is outstanding. Failed
        /// checks return before it is changed.
        /// </summary>
        public bool ChequeCommandEnable
        {
            get { return _chequecommandenable; }
            set
            {
                SetProperty(ref _chequecommandenable, value);
            }
        }


        /// <summary>
        /// Set to true when the reason is missing in stop mode.
        /// </summary>
        private bool _reasonerror;
        public bool ReasonHasError
        {
            get { return _reasonerror; }
            set
            {
                SetProperty(ref _reasonerror, value);
            }
        }

        /// <summary>
        /// Shared by the Request and stop modes for both the missing-TPIN and invalid-TPIN cases.
        /// </summary>
        private bool _tpinnohaserror;
        public bool TpinNoHasError
        {
            get { return _tpinnohaserror; }
            set
            {
                SetProperty(ref _tpinnohaserror, value);
            }
        }

        /// <summary>
        /// Backing field for the message shown when the reason is missing.
        /// </summary>
        private string reasonErrorText;
        public string ReasonErrorText
        {
            get { return reasonErrorText; }
            set
            {
                SetProperty(ref reasonErrorText, value);
            }
        }





        /// <summary>
        /// Starts null rather than empty. The checks use string.IsNullOrEmpty, so both count as
        /// missing.
        /// </summary>
        private string tpinEntry;
        /// <summary>
        /// Sent as TPIN in the Request and stop requests. Request mode requires exactly four
        /// digits, while stop mode only requires digits after trimming.
        /// </summary>
        public string TpinEntry
        {
            get { return tpinEntry; }
            set
            {
                SetProperty(ref tpinEntry, value);
            }
        }

        /// <summary>
        /// Backing field for the flag that marks the account selector as invalid.
        /// </summary>
        private bool _accounterror;
        public bool Accounterror
        {
            get { return _accounterror; }
            set
            {
                SetProperty(ref _accounterror, value);
            }
        }

        /// <summary>
        /// Backing field for the instrument-number error text.
        /// </summary>
        private string chequrErrorText;
        public string ChequrErrorText
        {
            get { return chequrErrorText; }
            set
            {
                SetProperty(ref chequrErrorText, value);
            }
        }

        /// <summary>
        /// Backing field for the TPIN error text.
        /// </summary>
        private string _tpinerrorText;
        public string TpinErrorText
        {
            get { return _tpinerrorText; }
            set
            {
                SetProperty(ref _tpinerrorText, value);
            }
        }


        /// <summary>
        /// Backing field for the text shown when no leaf count is chosen in Request mode.
        /// </summary>
        private string _leavesErrorText;
        public string leavesErrorText
        {
            get { return _leavesErrorText; }
            set
            {
                SetProperty(ref _leavesErrorText, value);
            }
        }

        /// <summary>
        /// Holds the selection as text and starts null. Request mode converts it with
        /// Convert.ToInt32 when building its request, so "2" is sent as NoofBooks 2.
        /// </summary>
        private string _leaves;
        public string leaves
        {
            get { return _leaves; }
            set
            {
                SetProperty(ref _leaves, value);
            }
        }

        /// <summary>
        /// Backing field for the flag raised when the leaf count is missing.
        /// </summary>
        private bool _leavesHasError;
        public bool leavesHasError
        {
            get { return _leavesHasError; }
            set
            {
                SetProperty(ref _leavesHasError, value);
            }
        }

        /// <summary>
        /// The last raw reply, shared by the account-change handler and every mode of the command
        /// handler. Each call sets it to null before awaiting Invoke, so a reply left over from an
        /// earlier call is not reused.
        /// </summary>
        FResponse fresponse;
        ResponseStatus ResponseStatusresponse;
        /// <summary>
        /// Holds the status object from the latest successful status reply. It is cleared before
        /// each new status reply is parsed.
        /// </summary>
        FateOfChqDto FateOfChqDtoresponse;
        /// <summary>
        /// Holds the parsed stop-cheque reply. It is cleared before each new reply is deserialized.
        /// </summary>
        CbsStopChequeResponse CbsStopChequeresponse;

        /// <summary>
        /// Filled by BindAccountNumber with one account identifier per entry in the login response,
        /// in the same order.
        /// </summary>
        List<string> accountList_Data = new List<string>();

        /// <summary>
        /// Builds a new ObservableCollection from the list on every read. A binding sees later
        /// changes to the list only when it reads this property again. The constructor fills the
        /// list before returning, so the first read already holds every account.
        /// </summary>
        public ObservableCollection<string> AccountsourceList_Data
        {
            get
            {
                ObservableCollection<string> accountsList = new ObservableCollection<string>(accountList_Data);
                return accountsList;
            }
        }


        /// <summary>
        /// Bound to the submit action. Its behaviour depends on chequeMode.
        /// </summary>
        public Command ChequeCommand { get; }
        /// <summary>
        /// Bound to the account selector. It receives the chosen item as its parameter.
        /// </summary>
        public Command OnAccountChange { get; }
        private readonly ChequePopup screen;

        /// <summary>
        /// Copied from AppState when the view model is built. BindAccountNumber reads its account
        /// list from here rather than from AppState.
        /// </summary>
        public FSwitchLoginValidationsResponse loginresponse;
        /// <summary>
        /// The mode and the login response must be set before BindAccountNumber runs, because that
        /// method reads loginresponse. BindAccountNumber is async void, but its loop contains no
        /// await, so the account list is complete by the time the commands are created.
        /// </summary>
        public ChequeViewModel(ChequeTypeMode chequetypeMode)
        {

            chequeMode = chequetypeMode;
            loginresponse = AppState.Current.LoginResponse;
            BindAccountNumber();



            ChequeCommand = new Command(OnClickChequeCommand);
            OnAccountChange = new Command(OnSelectChangeAccount);
        }

        /// <summary>
        /// Takes the selected item's ToString() as the account number. It sends a request with
        /// ReqType "INSERT", zero books and an empty TPIN, apparently only to look up addresses.
        /// The results are left in static fields on ChequeRequestPage, where Request mode reads
        /// them when it builds its own request.
        /// </summary>
        private async void OnSelectChangeAccount(object obj)
        {
            string value = obj.ToString();

            if (value != null)
            {
                UserDialogs.Instance.ShowLoading();
                FSwitchChequeBookReqRequest obj1 = new FSwitchChequeBookReqRequest
                {
                    AccountNumber = value,
                    InstrumentType = 10,
                    ReqType = "INSERT",
                    BookSize = 0,
                    NoofBooks = 0,
                    ChqbookYN = "Y",
                    TPIN = "",
                    CustNo = AppState.Current.LoginResponse.CustomerNumber
                };

                try
                {

                    RestClient client = new RestClient();
                    fresponse = null;
                    UserDialogs.Instance.ShowLoading();
                    // Every call in this class passes HeaderGlobal.Headers and the string "N" to
                    // Invoke. The reply's Error object carries the outcome, and Body carries the
                    // JSON payload.
                    fresponse = await client.Invoke<FSwitchChequeBookReqRequest, FResponse>(obj1, HeaderGlobal.Headers, "N");
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            // An Error.Code of 0 means the call succeeded, and Body holds a
                            // CbsChequeBookReqResponse.
                            if (fresponse.Error.Code == 0)
                            {
                                UserDialogs.Instance.HideLoading();
                                var cbsres = JsonConvert.DeserializeObject<CbsChequeBookReqResponse>(fresponse.Body);
                                // The address parts are joined with '|', keeping empty parts as
                                // empty slots. For example, Add1 "A", Add2 "B", Add3 "", City "C",
                                // State "S", PinCode "1" and Country "IN" give "A|B||C|S|1|IN".
                                ChequeRequestPage.CustomerAddress1 = cbsres.Add1 + "|" + cbsres.Add2 + "|" + cbsres.Add3 + "|" + cbsres.City + "|" + cbsres.State + "|" + cbsres.PinCode + "|" + cbsres.Country;
                                // The branch address uses the same '|' layout, but always ends
                                // with the literal country "India" instead of a field from the
                                // reply.
                                ChequeRequestPage.BrachAddress = cbsres.BranchAddress1 + "|" + cbsres.BranchAddress2 + "|" + cbsres.BranchAddress3 + "|" + cbsres.BranchCity + "|" + cbsres.BranchState + "|" + cbsres.BranchPincode + "|India";

                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                // An empty server message is replaced with the app's generic
                                // AppState.Something_Went_Wrong text, so the alert is never blank.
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
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if (fresponse.Error.Message == "")
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                            }
                            else
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));

                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (fresponse.Error.Message == "")
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                        }
                        else
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));

                        }
                    }
                }
                catch (RestClientException ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                }
            }
        }


        /// <summary>
        /// Rebuilds accountList_Data from loginresponse.AccountDetailslst, taking PrdAcctId15Digit
        /// from each entry. Any exception is shown as an alert instead of being rethrown to the
        /// async void caller, which would otherwise receive it with nothing to handle it.
        /// </summary>
        public async void BindAccountNumber()
        {
            try
            {
                // A fresh list is made on each call, so calling this again does not add the
                // accounts a second time.
                accountList_Data = new List<string>();

                foreach (FSwitchValidationAccountDetails accList in loginresponse.AccountDetailslst)
                {
                    accountList_Data.Add(accList.PrdAcctId15Digit);

                }

            }
            catch (RestClientException ex)
            {
                if (ex.StatusCode == 400)
                {
                    if (ex.ServerMessage == "")
                    {
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    }
                    else
                    {
                        await AlertService.ShowErrorAlert(ex.ServerMessage);
                    }
                }
                else if (ex.StatusCode == 401)
                {
                    if (ex.ServerMessage == "")
                    {
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    }
                    else
                    {
                        await AlertService.ShowErrorAlert(ex.ServerMessage);
                    }
                }
                else if (ex.StatusCode == 500)
                {
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else
                {
                    if (ex.ServerMessage == "")
                    {
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    }
                    else
                    {
                        await AlertService.ShowErrorAlert(ex.ServerMessage);
                    }

                }
            }
            catch (Exception ex)
            {
                if (ex.Message == "")
                {
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else
                {
                    await AlertService.ShowErrorAlert(ex.Message);
                }
            }
        }

        /// <summary>
        /// Set once in the constructor. It decides which of the three branches in
        /// OnClickChequeCommand runs.
        /// </summary>
        private ChequeTypeMode chequeMode;

        /// <summary>
        /// Passes the previously stored AppState.setOlderDate to TSession.sessionTimeOut and only
        /// then replaces it with the current time. Reversing the two lines would pass the current
        /// time instead of the earlier one. After that, only the branch for chequeMode runs. Each
        /// branch stops at its first failed check and sends nothing.
        /// </summary>
        private async void OnClickChequeCommand(object obj)
        {

            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // Request mode checks its fields in this order: account, TPIN present, TPIN digits
            // only, TPIN length of four, then leaf count. A failure at any step sets that field's
            // error flag and text and returns.
            if (chequeMode == ChequeTypeMode.Request)
            {
                // Nothing is checked or sent until termcheque is true. Otherwise the terms alert
                // in the else branch is shown.
                if (termcheque == true)
                {
                    if (string.IsNullOrEmpty(SelectedAccountNumber))
                    {
                        // Setting the flag to false before true makes it change twice. If
                        // SetProperty only notifies on a changed value, the view still gets a
                        // notification when the flag was already true from an earlier failed
                        // click.
                        Accounterror = false;
                        Accounterror = true;
                        AccountErrorText = "Please select account number";
                        return;
                    }
                    else if (TpinEntry == "" || string.IsNullOrEmpty(TpinEntry))
                    {
                        TpinNoHasError = false;
                        TpinNoHasError = true;
                        TpinErrorText = "Please enter TPIN";
                        return;
                    }
                    else if (!Regex.IsMatch(TpinEntry.Trim(), "^[0-9]+$"))
                    {
                        TpinNoHasError = false;
                        TpinNoHasError = true;
                        TpinErrorText = "Please enter valid TPIN";
                        return;
                    }
                    else if (TpinEntry.Length < 4 || TpinEntry.Length > 4)
                    {
                        TpinNoHasError = false;
                        TpinNoHasError = true;
                        TpinErrorText = "Please enter valid TPIN";
                        return;
                    }
                    else if (string.IsNullOrEmpty(leaves))
                    {
                        leavesHasError = false;
                        leavesHasError = true;
                        leavesErrorText = "Please select No. of leaves";
                        return;
                    }
                    // Disabled only after every check has passed, so a failed check leaves the
                    // button usable.
                    ChequeCommandEnable = false;
                    // Uses ReqType "GET" with the chosen leaf count and TPIN. It also sends the
                    // address strings that OnSelectChangeAccount last stored on ChequeRequestPage,
                    // so they reflect the most recently selected account.
                    FSwitchChequeBookReqRequest obj1 = new FSwitchChequeBookReqRequest
                    {
                        AccountNumber = SelectedAccountNumber,
                        InstrumentType = 10,

                        BookSize = 0,
                        NoofBooks = Convert.ToInt32(leaves),
                        ChqbookYN = "Y",
                        TPIN = TpinEntry,
                        ReqType = "GET",
                        CustNo=AppState.Current.LoginResponse.CustomerNumber,
                        CustAddress= ChequeRequestPage.CustomerAddress1,
                        BranchAddress=ChequeRequestPage.BrachAddress
                    };

                    try
                    {

                        RestClient client = new RestClient();
                        fresponse = null;
                        UserDialogs.Instance.ShowLoading();
                        fresponse = await client.Invoke<FSwitchChequeBookReqRequest, FResponse>(obj1, HeaderGlobal.Headers, "N");
                        if (fresponse != null)
                        {
                            if (fresponse.Error != null)
                            {
                                // On success, Body is not parsed. The success alert shows
                                // Error.Message itself.
                                if (fresponse.Error.Code == 0)
                                {
                                    ResponseStatusresponse = null;
                                    UserDialogs.Instance.HideLoading();


                                    await AlertService.ShowSuccessAlert(fresponse.Error.Message);
                                    ChequeCommandEnable = true;

                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    ChequeCommandEnable = true;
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
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                ChequeCommandEnable = true;
                                if (fresponse.Error.Message == "")
                                {
                                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                                }
                                else
                                {
                                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));

                                }
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            ChequeCommandEnable = true;
                            if (fresponse.Error.Message == "")
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                            }
                            else
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));

                            }
                        }
                    }
                    catch (RestClientException ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        ChequeCommandEnable = true;
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        ChequeCommandEnable = true;
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                    }
                }
                else
                {
                    // Shown instead of sending when termcheque is false. No field error is set in
                    // this case.
                    await AlertService.ShowDisplayAlert("Please accept terms and condition", "", "Ok", " ");
                }
            }
            else if (chequeMode == ChequeTypeMode.StopRequest)
            {

                // Stop mode checks, in order: account, instrument number present, digits only,
                // special characters, exactly six characters, reason, TPIN present, and TPIN
                // digits only. Unlike Request mode, it has no four-character TPIN check.
                if (string.IsNullOrEmpty(SelectedAccountNumber))
                {
                    // Unlike the other branches, the flag is set to true without first being set
                    // to false.
                    Accounterror = true;
                    AccountErrorText = "Please select the account number";
                    return;
                }
                else if (ChequeNoEntry == "" || string.IsNullOrEmpty(ChequeNoEntry))
                {
                    ChequeNoHasError = false;
                    ChequeNoHasError = true;
                    ChequrErrorText = "Please enter instrument number ";
                    return;
                }
                else if (!Regex.IsMatch(ChequeNoEntry, "^[0-9]+$"))
                {
                    ChequeNoHasError = false;
                    ChequeNoHasError = true;
                    ChequrErrorText = " Instrument should be number only";
                    return;
                }
                else if (ChequeNoEntry.Contains('.') || ChequeNoEntry.Contains('#') || ChequeNoEntry.Contains('@') || ChequeNoEntry.Contains('&') || ChequeNoEntry.Contains('*'))
                {
                    ChequeNoHasError = false;
                    ChequeNoHasError = true;
                    ChequrErrorText = " Instrument should not contains any special character.";
                    return;
                }
                else if (ChequeNoEntry.Length > 6 || ChequeNoEntry.Length < 6)
                {
                    ChequeNoHasError = false;
                    ChequeNoHasError = true;
                    ChequrErrorText = " Instrument number should be 6 digit only";
                    return;
                }
                else if (ReasonEntry == "" || string.IsNullOrEmpty(ReasonEntry))
                {
                    ReasonHasError = true;
                    ReasonErrorText = "Please select the reason";
                    return;
                }
                else if (TpinEntry == "" || string.IsNullOrEmpty(TpinEntry))
                {
                    TpinNoHasError = false;
                    TpinNoHasError = true;
                    TpinErrorText = "Please enter TPIN";
                    return;
                }
                else if (!Regex.IsMatch(TpinEntry.Trim(), "^[0-9]+$"))
                {
                    TpinNoHasError = false;
                    TpinNoHasError = true;
                    TpinErrorText = "Please enter valid TPIN";
                    return;
                }
                // Disabled only after every stop-mode check has passed.
                ChequeCommandEnable = false;
                // Remark comes from the static ChequePopup.reasonValue. ReasonEntry was only
                // checked for being non-empty.
                FSwitchStopChequeRequest stopRequest = new FSwitchStopChequeRequest
                {
                    AccountNumber = SelectedAccountNumber,
                    InstrumentNo = ChequeNoEntry,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber,
                    TPIN = TpinEntry,
                    Remark = ChequePopup.reasonValue
                };

                try
                {

                    RestClient client = new RestClient();
                    fresponse = null;
                    UserDialogs.Instance.ShowLoading();
                    fresponse = await client.Invoke<FSwitchStopChequeRequest, FResponse>(stopRequest, HeaderGlobal.Headers, "N");
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {

                            // An empty message is replaced with the generic text once, here, so
                            // every later branch in this block can show Error.Message directly.
                            fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;

                            // Success is decided on two levels. Error.Code must be 0 for the call
                            // itself, and ResponseStatus.resultCode inside Body must be 0 for the
                            // stop. For example, Code 0 with resultCode 1 shows an error alert
                            // with ResponseStatus.Message.
                            if (fresponse.Error.Code == 0)
                            {
                                CbsStopChequeresponse = null;
                                CbsStopChequeresponse = JsonConvert.DeserializeObject<CbsStopChequeResponse>(fresponse.Body);
                                if (CbsStopChequeresponse.ResponseStatus.resultCode == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowSuccessAlert(CbsStopChequeresponse.ResponseStatus.Message);
                                    ChequeCommandEnable = true;
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(CbsStopChequeresponse.ResponseStatus.Message);
                                    ChequeCommandEnable = true;
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                ChequeCommandEnable = true;
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            ChequeCommandEnable = true;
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
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        ChequeCommandEnable = true;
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
                    UserDialogs.Instance.HideLoading();
                    ChequeCommandEnable = true;
                    // Stop mode passes 0 as the second ErrorPopup argument, where the other
                    // handlers pass 1.
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0));
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    ChequeCommandEnable = true;
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0));
                }

            }
            else if (chequeMode == ChequeTypeMode.FateofCheque)
            {

                if (string.IsNullOrEmpty(SelectedAccountNumber))
                {
                    Accounterror = false;
                    Accounterror = true;
                    AccountErrorText = "Please select account number";
                    return;
                }
                else if (ChequeNoEntry == "" || string.IsNullOrEmpty(ChequeNoEntry))
                {
                    ChequeNoHasError = false;
                    ChequeNoHasError = true;
                    ChequrErrorText = "Please enter instrument number";
                    return;
                }
                else if (!Regex.IsMatch(ChequeNoEntry, "^[0-9]+$"))
                {
                    ChequeNoHasError = false;
                    ChequeNoHasError = true;
                    ChequrErrorText = " Instrument should be number only";
                    return;
                }
                else if (ChequeNoEntry.Contains('.') || ChequeNoEntry.Contains('#') || ChequeNoEntry.Contains('@') || ChequeNoEntry.Contains('&') || ChequeNoEntry.Contains('*'))
                {
                    ChequeNoHasError = false;
                    ChequeNoHasError = true;
                    ChequrErrorText = " Instrument number should not contain any special character";
                    return;
                }
                else if (ChequeNoEntry.Length > 6 || ChequeNoEntry.Length < 6)
                {
                    ChequeNoHasError = false;
                    ChequeNoHasError = true;
                    ChequrErrorText = " Instrument number should be 6 digit only";
                    return;
                }
                else if (string.IsNullOrEmpty(SelectedAccountNumber))
                {
                    Accounterror = false;
                    Accounterror = true;
                    return;
                }




                // Only the account and instrument number are sent for a status query.
                FSwitchFateOfChqRequest obj1 = new FSwitchFateOfChqRequest
                {
                    AccountNumber = SelectedAccountNumber,
                    InstrumentNo = ChequeNoEntry
                };
                ChequeCommandEnable = false;
                try
                {

                    RestClient client = new RestClient();
                    fresponse = null;
                    UserDialogs.Instance.ShowLoading();
                    fresponse = await client.Invoke<FSwitchFateOfChqRequest, FResponse>(obj1, HeaderGlobal.Headers, "N");
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            // As in stop mode, an empty message is replaced with the generic text
                            // before any branch reads it.
                            fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;

                            // Success again needs both Error.Code 0 and ResponseStatus.resultCode
                            // 0 in the Body. Only then is FateOfChqDto read.
                            if (fresponse.Error.Code == 0)
                            {
                                FateOfChqDtoresponse = null;
                                var rtesres = JsonConvert.DeserializeObject<CbsFateOfChqResponse>(fresponse.Body);
                                if (rtesres.ResponseStatus.resultCode == 0)
                                {
                                    FateOfChqDtoresponse = rtesres.FateOfChqDto;
                                    if (FateOfChqDtoresponse != null)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        // The success alert shows the instrument's status text
                                        // from the reply.
                                        await AlertService.ShowSuccessAlert(FateOfChqDtoresponse.InstrumentStatus);
                                        ChequeCommandEnable = true;
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        ChequeCommandEnable = true;
                                        // When a successful reply has no status object, no alert
                                        // is shown. MainPage is replaced with a new AppShell
                                        // instead, which leaves this screen.
                                        Xamarin.Forms.Application.Current.MainPage = new AppShell();
                                    }
                                }
                                else
                                {
                                    // A non-zero resultCode shows the message from ResponseStatus,
                                    // not the one from Error.
                                    UserDialogs.Instance.HideLoading();
                                    ChequeCommandEnable = true;
                                    await AlertService.ShowErrorAlert(rtesres.ResponseStatus.Message);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                ChequeCommandEnable = true;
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
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            ChequeCommandEnable = true;
                            if (fresponse.Error.Message == "")
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                            }
                            else
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));

                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        ChequeCommandEnable = true;
                        if (fresponse.Error.Message == "")
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                        }
                        else
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));

                        }
                    }
                }
                catch (RestClientException ex)
                {
                    // Transport failures in status mode show the generic text in an ErrorPopup
                    // with argument 1, the same as Request mode.
                    UserDialogs.Instance.HideLoading();
                    ChequeCommandEnable = true;
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    ChequeCommandEnable = true;
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));

                }

            }


        }



        /// <summary>
        /// Public and static, so one value is shared by every instance of this class and keeps its
        /// state from one screen to the next. It starts false, and Request mode sends a request
        /// only while it is true.
        /// </summary>
        public static bool termcheque = false;




    }




}
