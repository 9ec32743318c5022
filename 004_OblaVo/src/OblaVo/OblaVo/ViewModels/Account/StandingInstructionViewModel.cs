/*
 * Runs the standing-instruction screens. It checks the form for a new instruction, sends add,
 * inquire, delete and cancel requests, and loads the instruction list and the payee list. The
 * server calls share one shape: build a request object, call RestClient.Invoke with the global
 * headers, require fResponse, its Error and an Error.Code of 0, deserialize the JSON body, then
 * hide the loading overlay and report the outcome in a popup or alert. The form fields are
 * bindable properties, and OnClickProceedCommand and ValidateWithinAccountNumcer set their error
 * flags and texts. State is shared through the fResponse field, the accountValidate flag, the
 * viewSIList record and several static members such as Freq, CreditAccountNumber, BenePayeeList
 * and SIlist1. Many command handlers pass the stored AppState.setOlderDate to
 * TSession.sessionTimeOut before setting it to the current time.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using OblaVo.Models;
using OblaVo.Popup;
using OblaVo.Views.OtherServices.StandingInstruction;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// A new instance is created per screen, but the static members below outlive any one instance.
    /// A value left in Freq, CreditAccountNumber, BenePayeeList or SIlist1 by one screen is
    /// therefore what the next instance sees until it is overwritten.
    /// </summary>
    class StandingInstructionViewModel : BaseViewModel
    {

        public static bool flagg = false;
        public static bool bindlistclose = false;
        /// <summary>
        /// Holds the 15-digit account ids of the logged-in customer, filled by BindAccountNumber
        /// from the login response during construction. AccountsourceList_Data exposes it.
        /// </summary>
        [Obsolete]
        List<string> accountList_Data = new List<string>() { };
        /// <summary>
        /// Holds only payee names, one per A2A record, filled by BindPayeeList alongside the full
        /// A2APayeeList entries. p2a_payeeList below does the same for P2A records.
        /// </summary>
        List<string> a2a_payeeList = new List<string>() { };
        List<string> p2a_payeeList = new List<string>() { };
        public ObservableCollection<BeneficiaryList> PayeeList { get; set; }
        /// <summary>
        /// Static, so it survives this instance. After BindPayeeList it refers to the same
        /// collection object as PayeeList, so later changes to PayeeList show through it as well.
        /// </summary>
        public static ObservableCollection<BeneficiaryList> BenePayeeList { get; set; }

        public ObservableCollection<BeneficiaryList> A2APayeeList { get; set; }
        public ObservableCollection<BeneficiaryList> P2APayeeList { get; set; }
        /// <summary>
        /// Each read builds a new ObservableCollection from the current names. A binding therefore
        /// gets a snapshot, and it only sees a later BindPayeeList after the property is read
        /// again. Clearing or adding to the returned object leaves a2a_payeeList untouched.
        /// </summary>
        public ObservableCollection<string> A2AList { get { return new ObservableCollection<string>(a2a_payeeList); } }
        public ObservableCollection<string> P2AList { get { return new ObservableCollection<string>(p2a_payeeList); } }
        [Obsolete]
        public ObservableCollection<string> AccountsourceList_Data { get { return new ObservableCollection<string>(accountList_Data); } }
        public ObservableCollection<StandingInstructionView> SIlist = new ObservableCollection<StandingInstructionView>();
        /// <summary>
        /// Static list of instruction records that getSiDetails searches by SiNo. It is filled
        /// outside this class, and it must be set before getSiDetails runs because that method
        /// reads Count first.
        /// </summary>
        public static ObservableCollection<StandingInstructionView> SIlist1 { get; set; }
        /// <summary>
        /// Holds the record found by the last getSiDetails call. It becomes null when that lookup
        /// finds no match.
        /// </summary>
        public StandingInstructionView rcdLstdetail = new StandingInstructionView();
        /// <summary>
        /// One record object that both OnViewClickSI and ViewCommandClicked overwrite field by
        /// field from the pipe-separated inquiry reply before passing it to the
        /// ModifyStandingInstruction page.
        /// </summary>
        StandingInstructionViewnew viewSIList = new StandingInstructionViewnew();
        public Command onProceedCommand { get; }
        public Command SICommand { get; }

        public Command ViewCommand { get; }
        public Command ViewSICommand { get; }
        public Command onProceedViewCommand { get; }
        public Command ViewSIHistoryCommand { get; }
        public Command DeleteSICommand { get; }
        public Command<Object> ViewClick { get; }
        public Command<Object> DeleteClick { get; }
        public Command CancelInstructionCommand { get; }
        CbsStandingInstructionResponse standingInstructionresponse;
        string _debitaccountnumber;
        bool _accerror;
        string _startdate;
        string _enddate;
        string _creditaccount;
        bool _startdateerror;
        string _creditaccounterror;
        string _startdateerrortext;
        string _creditaccounterrortext;
        string _accounterrortext;
        string _txntype;
        string _txntypeerrortext;
        bool _txntypeerror;
        string _benepicker;
        string _benepickererrortext;
        bool _benepickererror;
        string _benaccno;
        string _statuserrortext;
        string _status;
        bool _statuserror;
        string _benamount;
        string _benemounterrortext;
        bool _benamounthaserror;
        string _creditacc;
        string _creditaccerrorText;
        bool _creditaccerror;
        string _Date;
        string _creditperiod;
        string _DateErrorText;
        string _PeriodErrorText;
        bool _DatesHasError;
        bool _periodHasError;
        /// <summary>
        /// Required by OnClickProceedCommand, which rejects an empty value and any text containing
        /// / , &amp; ! or #. It is sent unchanged as Remarks in the ADD request and shown in the
        /// confirmation text.
        /// </summary>
        public string Remarks
        {
            get
            {
                return _remarks;
            }
            set
            {
                SetProperty(ref _remarks, value);
            }
        }
        /// <summary>
        /// Checked first in OnClickProceedCommand and used as DebitAcctNo only for the ADD request.
        /// The inquire, delete, list and cancel calls take the first account in the login response
        /// instead.
        /// </summary>
        public string DebitAccountNumber
        {
            get
            {
                return _debitaccountnumber;
            }
            set
            {
                SetProperty(ref _debitaccountnumber, value);
            }
        }
        /// <summary>
        /// Static and set from outside this class. OnClickProceedCommand requires it to be
        /// non-empty, shows it as Frequency in the confirmation and sends it as Frequency in the
        /// ADD request.
        /// </summary>
        public static string Freq;
        public bool Accounterror
        {
            get
            {
                return _accerror;
            }
            set
            {
                SetProperty(ref _accerror, value);
            }
        }
        /// <summary>
        /// Kept as text and turned into a DateTime with Convert.ToDateTime in OnClickProceedCommand
        /// and CancelClicked. The text must therefore parse under the current culture. A null value
        /// becomes DateTime.MinValue, while an empty or unparsable value throws and ends in the
        /// generic error popup.
        /// </summary>
        public string StartDate
        {
            get
            {
                return _startdate;
            }
            set
            {
                SetProperty(ref _startdate, value);
            }
        }
        /// <summary>
        /// Parsed the same way as StartDate. It supplies EndDate in the ADD and cancel requests.
        /// </summary>
        public string EndDate
        {
            get
            {
                return _enddate;
            }
            set
            {
                SetProperty(ref _enddate, value);
            }
        }
        public string CreditAccount
        {
            get
            {
                return _creditaccount;
            }
            set
            {
                SetProperty(ref _creditaccount, value);
            }
        }
        public bool StartDateError
        {
            get
            {
                return _startdateerror;
            }
            set
            {
                SetProperty(ref _startdateerror, value);
            }
        }
        public string CreditAccountError
        {
            get
            {
                return _creditaccounterror;
            }
            set
            {
                SetProperty(ref _creditaccounterror, value);
            }
        }
        public string StartDateErrorText
        {
            get
            {
                return _startdateerrortext;
            }
            set
            {
                SetProperty(ref _startdateerrortext, value);
            }
        }
        public string CreditAccountErrorText
        {
            get
            {
                return _creditaccounterrortext;
            }
            set
            {
                SetProperty(ref _creditaccounterrortext, value);
            }
        }
        public string AccounterrorText
        {
            get
            {
                return _accounterrortext;
            }
            set
            {
                SetProperty(ref _accounterrortext, value);
            }
        }
        /// <summary>
        /// Compared with the exact texts "Within Bank Accounts" and "Own Account". Any other
        /// non-empty value skips both credit-account checks, and because creditacc is then only
        /// used if it holds the three-space separator, the credit account sent can stay empty.
        /// </summary>
        public string TxnType
        {
            get
            {
                return _txntype;
            }
            set
            {
                SetProperty(ref _txntype, value);
            }
        }
        public string TxnTypeerrorText
        {
            get
            {
                return _txntypeerrortext;
            }
            set
            {
                SetProperty(ref _txntypeerrortext, value);
            }
        }
        public bool TxnTypeerror
        {
            get
            {
                return _txntypeerror;
            }
            set
            {
                SetProperty(ref _txntypeerror, value);
            }
        }
        /// <summary>
        /// Holds the selected payee text. The error flag and text that follow are also set by
        /// OnClickProceedCommand when Freq is empty or when an own-account transfer has no credit
        /// account.
        /// </summary>
        public string BenePicker
        {
            get
            {
                return _benepicker;
            }
            set
            {
                SetProperty(ref _benepicker, value);
            }
        }
        public string BenePickerErrorText
        {
            get
            {
                return _benepickererrortext;
            }
            set
            {
                SetProperty(ref _benepickererrortext, value);
            }
        }
        public bool BenePickerError
        {
            get
            {
                return _benepickererror;
            }
            set
            {
                SetProperty(ref _benepickererror, value);
            }
        }
        /// <summary>
        /// Becomes CreditAcctNo when TxnType is "Within Bank Accounts". OnClickProceedCommand also
        /// requires accountValidate, which only ValidateWithinAccountNumcer sets, so the number has
        /// to be validated before Proceed.
        /// </summary>
        public string BenAccNo
        {
            get
            {
                return _benaccno;
            }
            set
            {
                SetProperty(ref _benaccno, value);
            }
        }
        public string StatuserrorText
        {
            get
            {
                return _statuserrortext;
            }
            set
            {
                SetProperty(ref _statuserrortext, value);
            }
        }
        /// <summary>
        /// Read by OnViewClickSI and ViewCommandClicked to pick the numeric status in the inquiry:
        /// "Active" gives 11, "Cancel" gives 99, and anything else, including null, gives 0.
        /// </summary>
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                SetProperty(ref _status, value);
            }
        }
        public bool Statuserror
        {
            get { return _statuserror; }
            set { SetProperty(ref _statuserror, value); }
        }
        public string BenAmount
        {
            get
            {
                return _benamount;
            }
            set
            {
                SetProperty(ref _benamount, value);
            }
        }
        public string BenAmountErrorText
        {
            get
            {
                return _benemounterrortext;
            }
            set
            {
                SetProperty(ref _benemounterrortext, value);
            }
        }
        public bool BenAmountHasError
        {
            get
            {
                return _benamounthaserror;
            }
            set
            {
                SetProperty(ref _benamounthaserror, value);
            }
        }
        /// <summary>
        /// Expected to hold one of the "number   (type)" entries that GetOwnAccoun builds.
        /// OnClickProceedCommand keeps the text before the three spaces and the bracket as the
        /// credit account number.
        /// </summary>
        public string creditacc
        {
            get
            {
                return _creditacc;
            }
            set
            {
                SetProperty(ref _creditacc, value);
            }
        }
        public string creditaccerrorText
        {
            get
            {
                return _creditaccerrorText;
            }
            set
            {
                SetProperty(ref _creditaccerrorText, value);
            }
        }
        public bool creditaccerror
        {
            get
            {
                return _creditaccerror;
            }
            set
            {
                SetProperty(ref _creditaccerror, value);
            }
        }
        /// <summary>
        /// Used only in the confirmation dialog, where it is shown as the Day line. It is not sent
        /// in the ADD request.
        /// </summary>
        public string Date
        {
            get
            {
                return _Date;
            }
            set
            {
                SetProperty(ref _Date, value);
            }
        }
        /// <summary>
        /// Shown as Period in the confirmation dialog and sent as SIPeriod in the ADD request.
        /// </summary>
        public string creditperiod
        {
            get
            {
                return _creditperiod;
            }
            set
            {
                SetProperty(ref _creditperiod, value);
            }
        }
        public string DateErrorText
        {
            get
            {
                return _DateErrorText;
            }
            set
            {
                SetProperty(ref _DateErrorText, value);
            }
        }
        public string PeriodErrorText
        {
            get
            {
                return _PeriodErrorText;
            }
            set
            {
                SetProperty(ref _PeriodErrorText, value);
            }
        }
        public bool DatesHasError
        {
            get
            {
                return _DatesHasError;
            }
            set
            {
                SetProperty(ref _DatesHasError, value);
            }
        }
        public bool periodHasError
        {
            get
            {
                return _periodHasError;
            }
            set
            {
                SetProperty(ref _periodHasError, value);
            }
        }
        public bool _remarkserror = false;
        public string _remarks = "";
        public string RemarksErrorText
        {
            get
            {
                return _remarkserrortext;
            }
            set
            {
                SetProperty(ref _remarkserrortext, value);
            }
        }
        public bool RemarksError
        {
            get { return _remarkserror; }
            set { SetProperty(ref _remarkserror, value); }
        }
        public string _remarkserrortext = "";
        /// <summary>
        /// The instruction number that ViewCommandClicked sends as SiNo in its INQUIRE request.
        /// </summary>
        public string SiValue
        {
            get
            {
                return _SiValue;
            }
            set
            {
                SetProperty(ref _SiValue, value);
            }
        }
        public string SiErrorValue
        {
            get
            {
                return _SiErrorValue;
            }
            set
            {
                SetProperty(ref _SiErrorValue, value);
            }
        }
        public string _SiValue = "";
        public string _SiErrorValue = "";
        public bool SihasError
        {
            get { return _SihasError; }
            set { SetProperty(ref _SihasError, value); }
        }
        public bool _SihasError = false;
        public bool BenAccNoHasError
        {
            get { return _BenAccNoHasError; }
            set { SetProperty(ref _BenAccNoHasError, value); }
        }

        public string BenAccNoHasErrorText
        {
            get
            {
                return _BenAccNoHasErrorText;
            }
            set
            {
                SetProperty(ref _BenAccNoHasErrorText, value);
            }
        }
        public bool _BenAccNoHasError = false;
        public string _BenAccNoHasErrorText = "";

        /// <summary>
        /// The last reply to an ADD request, read only for the message shown in the success popup.
        /// </summary>
        CbsStandingInstructionResponse standinstresponse;
        /// <summary>
        /// Overwritten by the inquire, delete and cancel calls. In each case only its
        /// ResponseStatus message is read.
        /// </summary>
        CbsStandingInstructionResponse viewstandinstresponse;
        /// <summary>
        /// The outer reply of the SIList pickup call. onProceedViewSIBasedonselection deserializes
        /// its responseobject a second time to reach the instruction rows.
        /// </summary>
        CbsPickupListResponse liststandinstresponse;
        StandingInstructionView viewSIresponse;
        FSwitchLoginValidationsResponse loginresponse;
        /// <summary>
        /// Rebuilt on every onProceedViewSIBasedonselection call. It holds only rows whose status
        /// is "Active" or "Deleted".
        /// </summary>
        public List<SIlist> SICustomerlist { get; set; }
        /// <summary>
        /// Shared by every request method. Each method resets it to null before invoking, so an
        /// Invoke that throws leaves no reply from an earlier call in the field.
        /// </summary>
        public FResponse fResponse;
        /// <summary>
        /// Set by GetPayeeList and read by BindPayeeList. If BindPayeeList runs while this is still
        /// null, the foreach throws and the catch shows the generic alert.
        /// </summary>
        public List<FSwitchPayeeRecord> payeeRecordresponse = null;
        /// <summary>
        /// Static and cleared by each new instance and by each GetOwnAccoun call. It holds "number
        /// (type)" strings for the customer's other accounts.
        /// </summary>
        public static List<string> CreditAccountNumber { get; set; }
        /// <summary>
        /// Set only by ValidateWithinAccountNumcer. It stays at its last value when that method
        /// returns early, and OnClickProceedCommand refuses within-bank instructions while it is
        /// false.
        /// </summary>
        public bool accountValidate;


        [Obsolete]
        public StandingInstructionViewModel()
        {
            loginresponse = AppState.Current.LoginResponse;
            PayeeList = new ObservableCollection<BeneficiaryList>();
            A2APayeeList = new ObservableCollection<BeneficiaryList>();
            P2APayeeList = new ObservableCollection<BeneficiaryList>();
            SICustomerlist = new List<SIlist>();
            CreditAccountNumber = new List<string>() { };


            BindAccountNumber();
            // The commands wired here go to handlers in this class. ViewCommand,
            // onProceedViewCommand and CancelInstructionCommand are not assigned anywhere in this
            // class.
            SICommand = new Command(SICommandClicked);
            DeleteSICommand = new Command(SIDeleteCommandClicked);
            ViewSICommand = new Command(ViewSICommandClicked);
            ViewClick = new Command<Object>(OnViewClickSI);
            DeleteClick = new Command<Object>(OnDeleteClickSI);
            onProceedCommand = new Command(OnClickProceedCommand);
            ViewSIHistoryCommand = new Command(ViewSIHistoryCommandClicked);
        }

        /// <summary>
        /// Loads the customer's accounts for the mobile number and customer number in the login
        /// response. It fills CreditAccountNumber with every account except selectedAccountNumber,
        /// so the debit account cannot also be picked as the credit account. It returns an empty
        /// string on every path; callers read CreditAccountNumber for the result.
        /// </summary>
        public async Task<string> GetOwnAccoun(string selectedAccountNumber)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("", MaskType.None);

                // Cleared before the request, so any failure below leaves the list empty rather
                // than holding accounts from an earlier selection.
                CreditAccountNumber.Clear();
                RestClient restClient = new RestClient();
                CbsGetAccountNoOnMobileRequest request = new CbsGetAccountNoOnMobileRequest()
                {
                    MobileNo = AppState.Current.LoginResponse.MobileNo,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber,
                };
                fResponse = null;
                fResponse = await restClient.Invoke<CbsGetAccountNoOnMobileRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");


                // A reply counts as delivered only when fResponse and its Error object both exist
                // and Error.Code is 0. Only then is Body parsed, and the ResponseStatus.resultCode
                // inside it must also be 0 before the account list is used.
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            CbsGetAccountNoOnMobileResponse cbsfinpassresponse = JsonConvert.DeserializeObject<CbsGetAccountNoOnMobileResponse>(fResponse.Body);

                            if (cbsfinpassresponse.ResponseStatus.resultCode == 0)
                            {
                                UserDialogs.Instance.HideLoading();
                                if (cbsfinpassresponse.accountList != null)
                                {

                                    foreach (AccountList obj in cbsfinpassresponse.accountList)
                                    {
                                        // Each entry keeps the account number followed by three
                                        // spaces and the type in brackets, for example
                                        // "123456789012345   (SB)". OnClickProceedCommand splits
                                        // on the same three-space and bracket sequence to get the
                                        // number back.
                                        if (obj.ResponseAccountNumber != selectedAccountNumber)
                                            CreditAccountNumber.Add(obj.ResponseAccountNumber + "   (" + obj.AccountType + ")");
                                    }
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(cbsfinpassresponse.ResponseStatus.Message, 0), true); // Arbitrary Error Code

                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                }
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

            }

            return "";
        }


        /// <summary>
        /// Checks a within-bank beneficiary account with the server and records the outcome in
        /// accountValidate, which OnClickProceedCommand reads later. It only calls the server for a
        /// value of exactly 15 characters; anything else returns at once and leaves accountValidate
        /// unchanged. Every path returns an empty string.
        /// </summary>
        public async Task<string> ValidateWithinAccountNumcer(string acno)
        {
            if (!string.IsNullOrEmpty(acno) && acno.Length == 15)
            {
                try
                {
                    UserDialogs.Instance.ShowLoading("", MaskType.None);

                    RestClient restClient = new RestClient();
                    FSwitchValidateIntraAccountRequest request = new FSwitchValidateIntraAccountRequest()
                    {
                        AccountNumber = acno
                    };
                    fResponse = null;
                    fResponse = await restClient.Invoke<FSwitchValidateIntraAccountRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                CbsValidateIntraResponse cbsfinpassresponse = JsonConvert.DeserializeObject<CbsValidateIntraResponse>(fResponse.Body);

                                // Counts as valid when the body parses and either has no
                                // ResponseStatus or has a resultCode of 0. A body that parses to
                                // null is treated as invalid, and the popup message then falls
                                // back to Something_Went_Wrong.
                                accountValidate = cbsfinpassresponse != null && (cbsfinpassresponse.ResponseStatus == null || cbsfinpassresponse.ResponseStatus.resultCode == 0);
                                UserDialogs.Instance.HideLoading();
                                if (!accountValidate)
                                {
                                    BenAccNoHasError = true;
                                    BenAccNoHasError = false;
                                    BenAccNoHasErrorText = "Please enter valid Account Number";
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(cbsfinpassresponse?.ResponseStatus?.Message ?? AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code
                                }

                            }
                            else
                            {
                                accountValidate = false;
                                UserDialogs.Instance.HideLoading();
                                BenAccNoHasError = true;
                                BenAccNoHasError = false;
                                BenAccNoHasErrorText = "Please enter valid Account Number";
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                            }
                        }
                        else
                        {
                            accountValidate = false;
                            BenAccNoHasError = true;
                            BenAccNoHasError = false;
                            BenAccNoHasErrorText = "Please enter valid Account Number";
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                        }
                    }
                    else
                    {
                        accountValidate = false;
                        BenAccNoHasError = true;
                        BenAccNoHasError = false;
                        BenAccNoHasErrorText = "Please enter valid Account Number";
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                    }
                }
                catch (Exception e)
                {
                    accountValidate = false;
                    BenAccNoHasError = true;
                    BenAccNoHasError = false;
                    BenAccNoHasErrorText = "Please enter valid Account Number";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                }
            }

            return "";
        }

        /// <summary>
        /// Opens the modify page for the instruction whose row was tapped. obj is expected to be an
        /// SIlist whose SINO is sent in an INQUIRE request. The debit account is the first account
        /// in the login response, and every date field is filled with today's date in dd-MM-yyyy
        /// form.
        /// </summary>
        private async void OnViewClickSI(object obj)
        {
            var viewsitem = obj as SIlist;
            if (obj == null) { return; }
            try
            {
                int value;
                // Turns the Status text into the code sent with the inquiry. For example, Status
                // "Cancel" sends 99, and a Status that was never set sends 0.
                if (Status == "Active")
                {
                    value = 11;
                }
                else if (Status == "Cancel")
                {
                    value = 99;
                }
                else
                {
                    value = 0;
                }
                FSwitchStandingInstructionRequest request = new FSwitchStandingInstructionRequest()
                {
                    DebitAcctNo = loginresponse.AccountDetailslst[0].PrdAcctId15Digit,
                    Status = value,
                    Type = 2,
                    StartDate = DateTime.Now.ToString("dd-MM-yyyy").Replace('/', '-'),
                    CreatedDate = DateTime.Now.ToString("dd-MM-yyyy").Replace('/', '-'),
                    EndDate = DateTime.Now.ToString("dd-MM-yyyy").Replace('/', '-'),
                    NextExecutionDate = DateTime.Now.ToString("dd-MM-yyyy").Replace('/', '-'),
                    Requesttype = "INQUIRE",
                    CustNo = AppState.Current.LoginResponse.CustomerNumber,
                    SiNo = viewsitem.SINO
                };
                RestClient restClient = new RestClient();
                fResponse = null;

                UserDialogs.Instance.ShowLoading("", MaskType.None);

                fResponse = await restClient.Invoke<FSwitchStandingInstructionRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {

                            UserDialogs.Instance.HideLoading();
                            viewstandinstresponse = JsonConvert.DeserializeObject<CbsStandingInstructionResponse>(fResponse.Body);

                            // The details come back as '|'-separated text in
                            // ResponseStatus.Message. When the message has no '|', nothing more
                            // happens after the loading overlay is hidden, and no page opens.
                            if (viewstandinstresponse.ResponseStatus.Message.Contains("|"))
                            {


                                string[] list = viewstandinstresponse.ResponseStatus.Message.Split('|');


                                viewSIList.SiNo = list[2];
                                viewSIList.DebitAcctNo = list[3];
                                viewSIList.Amount = Convert.ToDouble(list[4]);
                                viewSIList.Frequency = list[5];

                                viewSIList.Days = list[7];
                                viewSIList.Period = list[6];
                                viewSIList.NextExecuDt = list[8];
                                viewSIList.Remarks = list[9];
                                viewSIList.MinorFlag = list[10];
                                viewSIList.CreditAcctNo = list[11];
                                await NavigationService.PushAsync(new ModifyStandingInstruction(viewSIList));
                            }

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();

                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                }
            }
            catch (RestClientException re)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code


            }
            catch (Exception ee)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

            }
        }
        private async void OnDeleteClickSI(object obj)
        {
            var sitem = obj as SIlist;
            if (obj == null) { return; }

            try
            {
                FSwitchStandingInstructionRequest request = new FSwitchStandingInstructionRequest()
                {
                    Requesttype = "DELETE",
                    Remarks = sitem.Remarks,
                    SiNo = sitem.SINO,
                    Type = 9,
                    Amount = Convert.ToDouble(sitem.SIAmount),
                    DebitAcctNo = AppState.Current.LoginResponse.AccountDetailslst[0].PrdAcctId15Digit,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber
                };
                RestClient restClient = new RestClient();
                fResponse = null;

                UserDialogs.Instance.ShowLoading("", MaskType.None);


                fResponse = await restClient.Invoke<FSwitchStandingInstructionRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            // Only the reply message is used, shown in a success popup with code
                            // 100. The list on screen is not refreshed here.
                            viewstandinstresponse = JsonConvert.DeserializeObject<CbsStandingInstructionResponse>(fResponse.Body);
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup(viewstandinstresponse.ResponseStatus.Message, 100), true);
                            UserDialogs.Instance.HideLoading();

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                }
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code
            }

        }
        /// <summary>
        /// Requests the SIList pickup with Variable2 fixed to "B" for the customer and their first
        /// account. Unlike onProceedViewSIBasedonselection, it keeps the parsed reply in
        /// liststandinstresponse without building SICustomerlist, and on success it shows the
        /// transport message in a success popup.
        /// </summary>
        public async void Standinginstatuctionlist()
        {
            try
            {
                FSwitchPickupRequest request = new FSwitchPickupRequest()
                {
                    CBSYN = "Y",
                    Variable1 = AppState.Current.LoginResponse.CustomerNumber,
                    Variable2 = "B",
                    Variable3 = AppState.Current.LoginResponse.AccountDetailslst[0].PrdAcctId15Digit,
                    Key = "SIList",
                };
                RestClient restClient = new RestClient();
                fResponse = null;

                UserDialogs.Instance.ShowLoading("", MaskType.None);

                fResponse = await restClient.Invoke<FSwitchPickupRequest, FResponse>(request, Globals.HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            liststandinstresponse = JsonConvert.DeserializeObject<CbsPickupListResponse>(fResponse.Body);
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code


                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new InfoPopup(fResponse.Error.Message, 1), true); // Arbitrary Error Code

                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 1), true); // Arbitrary Error Code

                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 1), true); // Arbitrary Error Code

                }
            }
            catch (RestClientException e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

            }


        }


        /// <summary>
        /// Does the same inquiry and page opening as OnViewClickSI, but the instruction number
        /// comes from the SiValue property instead of a tapped row.
        /// </summary>
        public async void ViewCommandClicked(string accNumber)
        {
            try
            {
                int value;
                if (Status == "Active")
                {
                    value = 11;
                }
                else if (Status == "Cancel")
                {
                    value = 99;
                }
                else
                {
                    value = 0;
                }
                FSwitchStandingInstructionRequest request = new FSwitchStandingInstructionRequest()
                {
                    DebitAcctNo = loginresponse.AccountDetailslst[0].PrdAcctId15Digit,
                    Status = value,
                    Type = 2,
                    StartDate = DateTime.Now.ToString("dd-MM-yyyy").Replace('/', '-'),
                    CreatedDate = DateTime.Now.ToString("dd-MM-yyyy").Replace('/', '-'),
                    EndDate = DateTime.Now.ToString("dd-MM-yyyy").Replace('/', '-'),
                    NextExecutionDate = DateTime.Now.ToString("dd-MM-yyyy").Replace('/', '-'),
                    Requesttype = "INQUIRE",
                    CustNo = AppState.Current.LoginResponse.CustomerNumber,
                    SiNo = SiValue
                };
                RestClient restClient = new RestClient();
                fResponse = null;

                UserDialogs.Instance.ShowLoading("", MaskType.None);

                fResponse = await restClient.Invoke<FSwitchStandingInstructionRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {

                            UserDialogs.Instance.HideLoading();
                            viewstandinstresponse = JsonConvert.DeserializeObject<CbsStandingInstructionResponse>(fResponse.Body);

                            if (viewstandinstresponse.ResponseStatus.Message.Contains("|"))
                            {


                                string[] list = viewstandinstresponse.ResponseStatus.Message.Split('|');


                                viewSIList.SiNo = list[2];
                                viewSIList.DebitAcctNo = list[3];
                                viewSIList.Amount = Convert.ToDouble(list[4]);
                                viewSIList.Frequency = list[5];

                                viewSIList.Days = list[7];
                                viewSIList.Period = list[6];
                                viewSIList.NextExecuDt = list[8];
                                viewSIList.Remarks = list[9];
                                viewSIList.MinorFlag = list[10];
                                viewSIList.CreditAcctNo = list[11];
                                await NavigationService.PushAsync(new ModifyStandingInstruction(viewSIList));
                            }

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                }
            }
            catch (RestClientException e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

            }
        }
        /// <summary>
        /// Only refreshes the activity timestamp. It sends no request and does not check the
        /// session.
        /// </summary>
        private void SIDeleteCommandClicked(object obj)
        {
            AppState.setOlderDate = DateTime.Now;
        }

        private async void ViewSIHistoryCommandClicked(object obj)
        {
            // The check runs before the timestamp is reset, so sessionTimeOut receives the time of
            // the previous action rather than the current time.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new ViewInstructionScreen());
        }

        /// <summary>
        /// Deletes the instruction shown on the modify page, using the record that OnViewClickSI or
        /// ViewCommandClicked filled. Unlike OnDeleteClickSI, it also sends the credit account,
        /// frequency, period and debit account from that record. NextExecuDt is reused for both
        /// LastExecutionDate and StartDate.
        /// </summary>
        public async void CancelInstructionCommandTapped(StandingInstructionViewnew details)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            try
            {
                // The inquiry reply carries dates with '-' separators; Replace turns them into '/'
                // for this request. A null NextExecuDt throws here and ends in the generic error
                // popup.
                FSwitchStandingInstructionRequest request = new FSwitchStandingInstructionRequest()
                {
                    Requesttype = "DELETE",
                    Remarks = details.Remarks,
                    SiNo = details.SiNo,
                    Type = 9,
                    Amount = Convert.ToDouble(details.Amount),
                    LastExecutionDate = details.NextExecuDt.Replace("-", "/"),
                    CreditAcctNo = details.CreditAcctNo,
                    Frequency = details.Frequency,
                    StartDate = details.NextExecuDt.Replace("-", "/"),
                    DebitAcctNo = details.DebitAcctNo,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber,
                    SIPeriod = details.Period
                };
                RestClient restClient = new RestClient();
                fResponse = null;

                UserDialogs.Instance.ShowLoading("", MaskType.None);

                fResponse = await restClient.Invoke<FSwitchStandingInstructionRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            viewstandinstresponse = JsonConvert.DeserializeObject<CbsStandingInstructionResponse>(fResponse.Body);
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup(viewstandinstresponse.ResponseStatus.Message, 100), true);
                            UserDialogs.Instance.HideLoading();

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                }
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code
            }
        }
        /// <summary>
        /// Sends a cancel request (Type 3, Status 99) for the given instruction number. The dates
        /// come from the StartDate and EndDate properties, so those must hold parsable text. On
        /// success it shows the transport message in a success popup with code 2.
        /// </summary>
        public async void CancelClicked(int Sino)
        {

            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;


            try
            {
                // In a custom format string '/' stands for the current culture's date separator.
                // The Replace then changes a '-' separator into '/', so dates in a culture that
                // uses '-' are still sent with slashes.
                FSwitchStandingInstructionRequest request = new FSwitchStandingInstructionRequest()
                {
                    SiNo = Sino.ToString(),
                    Status = 99,
                    Type = 3,
                    StartDate = Convert.ToDateTime(StartDate).ToString("dd/MM/yyyy").Replace('-', '/'),
                    CreatedDate = DateTime.Now.ToString("dd/MM/yyyy").Replace('-', '/'),
                    EndDate = Convert.ToDateTime(EndDate).ToString("dd/MM/yyyy").Replace('-', '/'),
                    NextExecutionDate = Convert.ToDateTime(StartDate).ToString("dd/MM/yyyy").Replace('-', '/'),
                };
                RestClient restClient = new RestClient();
                fResponse = null;

                UserDialogs.Instance.ShowLoading("", MaskType.None);

                fResponse = await restClient.Invoke<FSwitchStandingInstructionRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            viewstandinstresponse = JsonConvert.DeserializeObject<CbsStandingInstructionResponse>(fResponse.Body);
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup(fResponse.Error.Message, 2), true);

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true); // Arbitrary Error Code

                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                }
            }
            catch (RestClientException e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code


            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

            }
        }
        /// <summary>
        /// Loads the customer's instruction list for the chosen selection value, passed as
        /// Variable2, and rebuilds SICustomerlist from it. It returns true only when the transport
        /// and the ResponseStatus both succeed; every failure shows a popup and returns false.
        /// </summary>
        public async Task<Boolean> onProceedViewSIBasedonselection(string value)
        {
            try
            {


                // Cleared before the request, so a false result always leaves the list empty.
                SICustomerlist.Clear();
                FSwitchPickupRequest request = new FSwitchPickupRequest()
                {
                    CBSYN = "Y",
                    Variable1 = AppState.Current.LoginResponse.CustomerNumber,
                    Variable2 = value,
                    Variable3 = AppState.Current.LoginResponse.AccountDetailslst[0].PrdAcctId15Digit,
                    Key = "SIList",
                };
                RestClient restClient = new RestClient();
                fResponse = null;

                UserDialogs.Instance.ShowLoading("", MaskType.None);

                fResponse = await restClient.Invoke<FSwitchPickupRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            liststandinstresponse = JsonConvert.DeserializeObject<CbsPickupListResponse>(fResponse.Body);
                            if (liststandinstresponse.ResponseStatus.resultCode == 0)
                            {
                                // The rows sit in responseobject, which is turned back into text
                                // and parsed a second time into CbsSICustomerListResponse.
                                CbsSICustomerListResponse cbsfinpassresponse = JsonConvert.DeserializeObject<CbsSICustomerListResponse>(liststandinstresponse.responseobject.ToString());
                                for (int i = 0; i < cbsfinpassresponse.SICustomerlist.Count; i++)
                                {
                                    // Keeps only "Active" and "Deleted" rows, and only active ones
                                    // show a delete button. For example, rows with statuses
                                    // Active, Deleted and Pending give two entries with
                                    // DeleteBtnVisible true and false; the Pending row is dropped.
                                    if (cbsfinpassresponse.SICustomerlist[i].Status == "Active")
                                    {
                                        SICustomerlist.Add(new SIlist()
                                        {
                                            SIAmount = cbsfinpassresponse.SICustomerlist[i].SIAmount,
                                            SINO = cbsfinpassresponse.SICustomerlist[i].SINO,
                                            Remarks = cbsfinpassresponse.SICustomerlist[i].Remarks,
                                            DeleteBtnVisible = true
                                        });
                                    }
                                    if (cbsfinpassresponse.SICustomerlist[i].Status == "Deleted")
                                    {
                                        SICustomerlist.Add(new SIlist()
                                        {
                                            SIAmount = cbsfinpassresponse.SICustomerlist[i].SIAmount,
                                            SINO = cbsfinpassresponse.SICustomerlist[i].SINO,
                                            Remarks = cbsfinpassresponse.SICustomerlist[i].Remarks,
                                            DeleteBtnVisible = false
                                        });
                                    }
                                }
                                UserDialogs.Instance.HideLoading();
                                return true;
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new InfoPopup(liststandinstresponse.ResponseStatus.Message, 1), true); // Arbitrary Error Code
                                return false;
                            }

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new InfoPopup(fResponse.Error.Message, 1), true); // Arbitrary Error Code
                            return false;
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 1), true); // Arbitrary Error Code
                        return false;
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 1), true); // Arbitrary Error Code
                    return false;
                }
            }
            catch (RestClientException re)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code
                return false;

            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code
                return false;

            }
        }
        /// <summary>
        /// Checks the session against the last activity time, records the current time, then opens
        /// the page for creating an instruction.
        /// </summary>
        private async void SICommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new StandingInstructions());
        }

        /// <summary>
        /// Same session step as SICommandClicked, then opens the screen where the user picks a
        /// range before the instruction list loads.
        /// </summary>
        private async void ViewSICommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new SelectRangeVIewSIScreen());
        }

        /// <summary>
        /// Checks the new-instruction form, asks for confirmation, then sends an ADD request. The
        /// checks run in a fixed order, and the first failure sets its error flag and text and
        /// returns, so only one error shows at a time.
        /// </summary>
        private async void OnClickProceedCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            try
            {


                if (String.IsNullOrEmpty(DebitAccountNumber))
                {
                    // Setting the flag to false before true makes the true assignment a change
                    // from the previous value, even when the same error is already showing.
                    Accounterror = false;
                    Accounterror = true;
                    AccounterrorText = "Please Select Debit Account Number";

                    return;
                }
                else if (String.IsNullOrEmpty(TxnType))
                {
                    TxnTypeerror = false;
                    TxnTypeerror = true;
                    TxnTypeerrorText = "Please Select Transaction Type";

                    return;

                }
                else if (String.IsNullOrEmpty(Freq))
                {
                    BenePickerError = false;
                    BenePickerError = true;
                    BenePickerErrorText = "Please Select Payee";

                    return;
                }
                else if (String.IsNullOrEmpty(BenAmount))
                {
                    BenAmountHasError = false;
                    BenAmountHasError = true;
                    BenAmountErrorText = "Please Enter Amount";

                    return;
                }
                else if (!Regex.IsMatch(BenAmount, @"^[a-zA-Z0-9]+$"))
                {
                    BenAmountHasError = false;
                    BenAmountHasError = true;
                    BenAmountErrorText = "Please Enter Valid Amount";

                    return;
                }
                else if (TxnType == "Within Bank Accounts" && String.IsNullOrEmpty(BenAccNo))
                {
                    BenAccNoHasError = false;
                    BenAccNoHasError = true;
                    BenAccNoHasErrorText = "Please enter Beneficiary Account Number";

                    return;
                }
                else if (TxnType == "Within Bank Accounts" && !accountValidate)
                {
                    BenAccNoHasError = false;
                    BenAccNoHasError = true;
                    BenAccNoHasErrorText = "Please enter valid Beneficiary Account Number";

                    return;
                }
                else if (TxnType == "Own Account" && String.IsNullOrEmpty(creditacc))
                {
                    BenePickerError = false;
                    BenePickerError = true;
                    BenePickerErrorText = "Please Select Credit Account Number";

                    return;
                }
                else if (String.IsNullOrEmpty(Remarks))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Please enter remarks";

                    return;
                }
                else if (Remarks.Contains("/") || Remarks.Contains(",") || Remarks.Contains("&") || Remarks.Contains("!") || Remarks.Contains("#"))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Remark should not contain any special character.";
                    return;
                }
                // For within-bank transfers the credit account is BenAccNo. Otherwise it is the
                // part of creditacc before the three spaces and bracket; for example
                // "123456789012345   (SB)" gives "123456789012345". If neither case applies, acc
                // stays empty.
                string acc = "";
                if (TxnType == "Within Bank Accounts")
                {
                    acc = BenAccNo;
                }
                else if (!String.IsNullOrEmpty(creditacc) && creditacc.Contains("   ("))
                {
                    string[] list = creditacc.Split(new string[] { "   (" }, StringSplitOptions.None);
                    acc = list[0];
                }


                // The request is sent only when the user answers Yes; No ends the method without a
                // popup.
                if (await UserDialogs.Instance.ConfirmAsync("\n\nStanding Instruction" +
                    "\n\nDebit Account Number: " + DebitAccountNumber +
                    "\nAmount:" + BenAmount + "\nCredit Account Number : " + acc + "\nFrequency: " +
                    Freq + "\nDay: " + Date + "\nPeriod: " + creditperiod + "\nRemarks: " + Remarks + "\n Would you like to add Standing Instuction?", "Confirmation", "Yes", "No"))
                {
                    try
                    {
                        // Amount and the dates are converted inside the inner try, so an amount or
                        // date that does not convert shows the generic error popup. The '/' in the
                        // format is the culture's date separator, and the Replace turns a slash
                        // separator into '-' for this request.
                        FSwitchStandingInstructionRequest request = new FSwitchStandingInstructionRequest()
                        {
                            DebitAcctNo = DebitAccountNumber,
                            CreditAcctNo = acc,
                            SiType = 1,
                            Frequency = Freq,
                            Amount = Convert.ToDouble(BenAmount),
                            Type = 1,
                            StartDate = Convert.ToDateTime(StartDate).ToString("dd/MM/yyyy").Replace('/', '-'),
                            CreatedDate = DateTime.Now.ToString("dd/MM/yyyy").Replace('/', '-'),
                            EndDate = Convert.ToDateTime(EndDate).ToString("dd/MM/yyyy").Replace('/', '-'),
                            NextExecutionDate = Convert.ToDateTime(StartDate).ToString("dd/MM/yyyy").Replace('/', '-'),
                            CustNo = AppState.Current.LoginResponse.CustomerNumber,
                            Requesttype = "ADD",
                            SIPeriod = creditperiod,
                            Remarks = Remarks,
                        };
                        RestClient restClient = new RestClient();
                        fResponse = null;

                        UserDialogs.Instance.ShowLoading("", MaskType.None);


                        fResponse = await restClient.Invoke<FSwitchStandingInstructionRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");

                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    standinstresponse = JsonConvert.DeserializeObject<CbsStandingInstructionResponse>(fResponse.Body);
                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup(standinstresponse.ResponseStatus.Message, 1), true);

                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 1), true); // Arbitrary Error Code

                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 1), true); // Arbitrary Error Code

                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 1), true); // Arbitrary Error Code

                        }
                    }
                    catch (Exception e)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

                    }
                }

            }
            catch (RestClientException re)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true); // Arbitrary Error Code

            }


        }

        /// <summary>
        /// Fetches the customer's saved intra-bank payees (payeeType MBINTRA) with a VIEW request.
        /// On success it hands them to BindPayeeList. It returns a new collection of A2A payee
        /// names read after that binding, which is empty when the call fails before binding.
        /// </summary>
        public async Task<ObservableCollection<string>> GetPayeeList()
        {
            try
            {

                RestClient restClient = new RestClient();
                // Only the request type, the mobile number from the global headers, the customer
                // number and the payee type are filled in. Every other field is sent as an empty
                // string.
                FSwitchManagePayeeRequest request = new FSwitchManagePayeeRequest()
                {
                    requestType = "VIEW",
                    mobileNumber = Globals.HeaderGlobal.Headers.MobileNo,
                    customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                    payeeType = "MBINTRA",
                    payeeSubType = "",
                    payeeName = "",
                    payeeMobileNumber = "",
                    payeeMmid = "",
                    accountNumber = "",
                    ifscCode = "",
                    accountType = "",
                    TPin = ""

                };
                fResponse = null;
                fResponse = await restClient.Invoke<FSwitchManagePayeeRequest, FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            // The body is a bare JSON array of payee records. A null result skips
                            // binding and leaves the earlier lists as they were.
                            payeeRecordresponse = JsonConvert.DeserializeObject<List<FSwitchPayeeRecord>>(fResponse.Body);
                          
                            if (payeeRecordresponse != null)
                            {

                                BindPayeeList();

                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(fResponse.Error.Message);
                }
            }
            catch (RestClientException e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            return A2AList;
        }

        /// <summary>
        /// Rebuilds the payee lists from payeeRecordresponse, which GetPayeeList must set first.
        /// Each record goes into PayeeList. A2A and P2A records also go into their own lists, with
        /// their names added to the matching string lists, and each entry gets a random background
        /// colour.
        /// </summary>
        public async void BindPayeeList()
        {
            try
            {
                // All lists are emptied first, so repeated calls do not duplicate payees.
                PayeeList.Clear();
                A2APayeeList.Clear();
                P2APayeeList.Clear();
                a2a_payeeList.Clear();
                p2a_payeeList.Clear();
                A2AList.Clear();

                // For example, three records with subtypes A2A, P2A and MB give one entry in
                // A2APayeeList, one in P2APayeeList and three in PayeeList. An A2A record
                // therefore appears in two lists, each time as a separate BeneficiaryList with its
                // own colour.
                foreach (FSwitchPayeeRecord record in payeeRecordresponse)
                {
                    if (record.payeeSubType == "A2A")
                    {
                        A2APayeeList.Add(new BeneficiaryList
                        {
                            payeeName = record.payeeName,
                            payeeMobileNumber = record.payeeMobileNumber,
                            payeeType = record.payeeType,
                            payeeSubType = record.payeeSubType,
                            payeeMmid = record.payeeMmid,
                            accountNumber = record.accountNumber,
                            ifscCode = record.ifscCode,
                            BGColor = GenerateColor()
                        });
                        a2a_payeeList.Add(record.payeeName);
                    }
                    if (record.payeeSubType == "P2A")
                    {
                        P2APayeeList.Add(new BeneficiaryList
                        {
                            payeeName = record.payeeName,
                            payeeMobileNumber = record.payeeMobileNumber,
                            payeeType = record.payeeType,
                            payeeSubType = record.payeeSubType,
                            payeeMmid = record.payeeMmid,
                            accountNumber = record.accountNumber,
                            ifscCode = record.ifscCode,
                            BGColor = GenerateColor()
                        });
                        p2a_payeeList.Add(record.payeeName);
                    }
                    PayeeList.Add(new BeneficiaryList
                    {
                        payeeName = record.payeeName,
                        payeeMobileNumber = record.payeeMobileNumber,
                        payeeType = record.payeeType,
                        payeeSubType = record.payeeSubType,
                        payeeMmid = record.payeeMmid,
                        accountNumber = record.accountNumber,
                        ifscCode = record.ifscCode,
                        BGColor = GenerateColor()
                    });
                    // Points the static list at the same PayeeList object, so screens that read
                    // BenePayeeList see these payees.
                    BenePayeeList = PayeeList;
                }
            }
            catch (RestClientException e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }


        }

        /// <summary>
        /// Picks a random hex colour string, drawing again until IsAlmostBlack rejects it. Every
        /// result is "#" plus six hex digits, which IsAlmostBlack relies on when it takes its
        /// substrings.
        /// </summary>
        private static string GenerateColor()
        {
            var r = new Random();
            string color;
            do
            {
                // Next returns a value below 0x808080, and the mask clears the top and bottom bit
                // of each byte, so each channel is even and at most 0x7E (126). For example,
                // 0x3A5F41 masks to 0x3A5E40 and formats as "#3A5E40". X6 pads with zeros, so
                // small values still give six digits.
                color = string.Format("#{0:X6}", r.Next(0x808080) & 0x7e7e7e);
            } while (IsAlmostBlack(color));
            return color;
        }
        /// <summary>
        /// Reads the three two-digit hex channels after the '#'. For "#3A5E40" that gives 58, 94
        /// and 64; the colour counts as almost black only if all three are below 50.
        /// </summary>
        private static bool IsAlmostBlack(string color)
        {
            int r = int.Parse(color.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
            int g = int.Parse(color.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
            int b = int.Parse(color.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
            return (r < 50 && g < 50 && b < 50);
        }

        /// <summary>
        /// Replaces accountList_Data with a new list holding the 15-digit id of each account in the
        /// login response, in the same order. Any exception while reading the login data ends in
        /// the generic alert.
        /// </summary>
        [Obsolete]
        private async void BindAccountNumber()
        {
            try
            {
                accountList_Data = new List<string>();

                foreach (FSwitchValidationAccountDetails record in loginresponse.AccountDetailslst)
                {
                    accountList_Data.Add(record.PrdAcctId15Digit);
                }
            }
            catch (RestClientException e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }

        /// <summary>
        /// Finds the record in the static SIlist1 whose SiNo equals the given number, stores it in
        /// rcdLstdetail and returns it. The loading overlay is hidden on return whether or not the
        /// lookup succeeded.
        /// </summary>
        public async Task<StandingInstructionView> getSiDetails(int account)
        {
            UserDialogs.Instance.ShowLoading("", MaskType.None);

            int size = SIlist1.Count;
            try
            {

                // FirstOrDefault returns the first match, or null when no record has that number,
                // so callers must handle a null result.
                rcdLstdetail = SIlist1.Where(x => x.SiNo == account).FirstOrDefault();

            }
            catch (Exception ex)
            {
                await AlertService.ShowAsync("FinMobile", AppState.Something_Went_Wrong, "Ok");
            }
            UserDialogs.Instance.HideLoading();
            return rcdLstdetail;
        }

    }
}
