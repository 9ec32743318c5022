/*
 * Runs the NEFT and RTGS transfer form: it validates the selected beneficiary, amount and remarks,
 * then pushes a review page with the entered values. It also fetches the account balance on demand
 * and loads the customer's registered payees into bindable collections. The constructor wires the
 * three commands and looks up the account's MMID in the login response. GetPayeeList must complete
 * before the payee collections and the A2A name list hold data, because BindPayeeList fills them
 * from the payeeRecordresponse field that GetPayeeList sets. The two proceed handlers run their
 * checks in a fixed order and report only the first failure.
 */
using ElveTro;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using OblaVo.Globals;
using OblaVo.Helpers;
using OblaVo.Popup;
using OblaVo.Views;
using OblaVo.Views.Transfer;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    class NEFTVideModel : BaseViewModel
    {

        /// <summary>
        /// PayeeList holds every fetched payee, while A2APayeeList and P2APayeeList hold only the
        /// records whose payeeSubType is "A2A" or "P2A". The same record can therefore appear in
        /// PayeeList and in one of the other two lists.
        /// </summary>
        public ObservableCollection<BeneficiaryList> PayeeList { get; set; }
        /// <summary>
        /// Static, so every instance shares it; BindPayeeList points it at the same collection
        /// object as PayeeList rather than at a copy.
        /// </summary>
        public  static ObservableCollection<BeneficiaryList> BenePayeeList { get; set; }
        public ObservableCollection<BeneficiaryList> A2APayeeList { get; set; }
        public ObservableCollection<BeneficiaryList> P2APayeeList { get; set; }

        private List<string> accountList_Data = new List<string>();
        private List<string> a2a_payeeList = new List<string>();
        private List<string> p2a_payeeList = new List<string>();

        /// <summary>
        /// Each read builds a new ObservableCollection from the backing list, so a binding sees
        /// only the names present at the moment it reads, and changing the returned copy leaves
        /// a2a_payeeList unchanged.
        /// </summary>
        public ObservableCollection<string> A2AList
        {
            get { return new ObservableCollection<string>(a2a_payeeList); }
        }

        public ObservableCollection<string> P2AList
        {
            get { return new ObservableCollection<string>(p2a_payeeList); }
        }

        public ObservableCollection<string> AccountsourceList_Data
        {
            get { return new ObservableCollection<string>(accountList_Data); }
        }


        /// <summary>
        /// Holds the last successful balance reply that CheckBalanceClicked deserialized; it stays
        /// as it was when a call fails.
        /// </summary>
        public AccountBalanceDto balanceresponse;
        public bool _benepickerenable;

        public bool BenePickerEnable
        {
            get { return _benepickerenable; }
            set
            {
                SetProperty(ref _benepickerenable, value);
            }
        }

        public string _benepickererrortext =" ";
        public string BenePickerErrorText
        {
            get { return _benepickererrortext; }
            set
            {
                SetProperty(ref _benepickererrortext, value);
            }
        }


        public string _benhaserrortext = " ";
        public string BenHasErrorText
        {
            get { return _benhaserrortext; }
            set
            {
                SetProperty(ref _benhaserrortext, value);
            }
        }


        public string _benifschaserrortext = " ";
        public string BeneIFSCHasErrorText
        {
            get { return _benifschaserrortext; }
            set
            {
                SetProperty(ref _benifschaserrortext, value);
            }
        }

        public string _benaccnohaserrortext = " ";
        public string BenAccNoHasErrorText
        {
            get { return _benaccnohaserrortext; }
            set
            {
                SetProperty(ref _benaccnohaserrortext, value);
            }
        }


        public string _amounterrortext = " ";
        public string AmountErrorText
        {
            get { return _amounterrortext; }
            set
            {
                SetProperty(ref _amounterrortext, value);
            }
        }

        public string _remarkserrortext = " ";
        public string RemarksErrorText
        {
            get { return _remarkserrortext; }
            set
            {
                SetProperty(ref _remarkserrortext, value);
            }
        }

        public bool _remarkserror;
        public bool RemarksError
        {
            get { return _remarkserror; }
            set
            {
                SetProperty(ref _remarkserror, value);
            }
        }

        public bool _amounterror;
        public bool AmountError
        {
            get { return _amounterror; }
            set
            {
                SetProperty(ref _amounterror, value);
            }
        }

        public bool _benifschaserror;
        public bool BeneIFSCHasError
        {
            get { return _benifschaserror; }
            set
            {
                SetProperty(ref _benifschaserror, value);
            }
        }

        public bool _benaccnohaserror;
        public bool BenAccNoHasError
        {
            get { return _benaccnohaserror; }
            set
            {
                SetProperty(ref _benaccnohaserror, value);
            }
        }

        public bool _benhaserror;
        public bool BenHasError
        {
            get { return _benhaserror; }
            set
            {
                SetProperty(ref _benhaserror, value);
            }
        }

        private bool _checkregisterdpayee;
        public bool CheckRegisterdPayee
        {
            get { return _checkregisterdpayee; }
            set
            {
                SetProperty(ref _checkregisterdpayee, value);
            }
        }

        public string _benepicker;
        public string BenePicker
        {
            get { return _benepicker; }
            set
            {
                SetProperty(ref _benepicker, value);
            }
        }

        public string accno;
        public string TotalBal;
        public string TotalBal1;

        private string _benaccno;
        public string BenAccNo
        {
            get { return _benaccno; }
            set
            {
                SetProperty(ref _benaccno, value);
            }
        }

        private string _beneifsc;
        public string BeneIFSC
        {
            get { return _beneifsc; }
            set
            {
                SetProperty(ref _beneifsc, value);
            }
        }

        private string _benname;
        public string BenName
        {
            get { return _benname; }
            set
            {
                SetProperty(ref _benname, value);
            }
        }

        private string _amt;
        public string Amt
        {
            get { return _amt; }
            set
            {
                SetProperty(ref _amt, value);
            }
        }

        private bool _accounterror;
        public bool Accounterror
        {
            get { return _accounterror; }
            set
            {
                SetProperty(ref _accounterror, value);
            }
        }

        private bool _buttonstack;

        public bool ButtonStack
        {
            get { return _buttonstack; }
            set
            {
                SetProperty(ref _buttonstack, value);
            }
        }
        private bool _displaysalstack;

        public bool DisplayBalStack
        {
            get { return _displaysalstack; }
            set
            {
                SetProperty(ref _displaysalstack, value);
            }
        }
        private string _accountno;
        public string PrimaryAccountNumber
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

        private string _totalbalance;

        public string TotalBalanceLabel
        {
            get { return _totalbalance; }
            set
            {
                SetProperty(ref _totalbalance, value);
            }
        }


        public Command onProceed { get; set; }

        public Command onRTGSProceed { get; set; }

        public Command CheckBalanceCommand { get; set; }

        private string _remarks;
        public string Remarks
        {
            get { return _remarks; }
            set
            {
                SetProperty(ref _remarks, value);
            }
        }

        private string _TPIN;
        public string TPIN
        {
            get { return _TPIN; }
            set
            {
                SetProperty(ref _TPIN, value);
            }
        }

        public static bool flagg;

        private string _TPINErrorText;
        public string TPINErrorText
        {
            get { return _TPINErrorText; }
            set
            {
                SetProperty(ref _TPINErrorText, value);
            }
        }

        private bool _TPINError;
        public bool TPINError
        {
            get { return _TPINError; }
            set
            {
                SetProperty(ref _TPINError, value);
            }
        }

        private string _NEFTAddress;
        public string NEFTAddress
        {
            get { return _NEFTAddress; }
            set
            {
                SetProperty(ref _NEFTAddress, value);
            }
        }

        private string _NEFTAddressHasErrorText = " ";
        public string NEFTAddressHasErrorText
        {
            get { return _NEFTAddressHasErrorText; }
            set
            {
                SetProperty(ref _NEFTAddressHasErrorText, value);
            }
        }

        private bool _NEFTAddressHasError;
        public bool NEFTAddressHasError
        {
            get { return _NEFTAddressHasError; }
            set
            {
                SetProperty(ref _NEFTAddressHasError, value);
            }
        }
        public static bool bindlistclose;
        public FResponse fResponse;
        public List<FSwitchPayeeRecord> payeeRecordresponse;
        public List<TransactionList> transactionListsresponse;

        public string Acctype { get; set; }

        public FResponse fresponse;
        /// <summary>
        /// accountnumber becomes both the source account for transfers and the account queried by
        /// CheckBalanceCommand, and the balance string is kept for passing on to the review pages.
        /// </summary>
        public NEFTVideModel(string accountnumber, string TotalBalance,string ACCTYPE)
        {
            ButtonStack = true;
            DisplayBalStack = false;
            accno = accountnumber;
            TotalBal = TotalBalance;
            TotalBal1 = TotalBalance;
            this.onProceed = new Xamarin.Forms.Command(onProceedClickedCommand);
            Acctype = ACCTYPE;
            this.onRTGSProceed = new Xamarin.Forms.Command(onRTGSProceedClickedCommand);
            this.CheckBalanceCommand = new Xamarin.Forms.Command(CheckBalanceClicked);
            PrimaryAccountNumber = accountnumber;

            // Scans the login account list for an entry whose 15-digit id equals accno; with
            // several matches the last one's Mmid wins, and with none MMID stays null.
            foreach (FSwitchValidationAccountDetails account in AppState.Current.LoginResponse.AccountDetailslst)
            {
                if(account.PrdAcctId15Digit == accno)
                {
                    MMID = account.Mmid;
                }
            }
        }
        public string MMID;
        /// <summary>
        /// Same conversion as eou: parses with invariant culture and formats as hi-IN currency,
        /// falling back to a rupee sign prefixed to the raw text when parsing throws.
        /// </summary>
        string method(string fare)
        {
            String s;
            try
            {
                var number = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                s = String.Format(new System.Globalization.CultureInfo("hi-IN"), "{0:c}", number);
            }
            catch (Exception)
            {
                s = "₹" + fare.ToString();
            }

            return s;
        }
        /// <summary>
        /// Checks the RTGS form in order (beneficiary, amount present, no leading separator,
        /// numeric, format, minimum, remarks) and stops at the first failure, setting that field's
        /// error flag and text.
        /// </summary>
        private async void onRTGSProceedClickedCommand(object obj)
        {
            // Checks the session timeout against the previous activity time before stamping the
            // new one; swapping the two lines would always compare against the current time.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (string.IsNullOrEmpty(BenePicker))
            {
                // Setting false first makes the flag actually change to true on every failed
                // attempt, even when it was already true from an earlier one.
                Accounterror = false;
                Accounterror = true;
                BenePickerErrorText = "Please select registered beneficiary";
            }
            else if (string.IsNullOrEmpty(Amt))
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please enter amount";
            }
            else if (Amt.ToString().StartsWith('.') || Amt.ToString().StartsWith(','))
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please enter valid amount";
            }    
            else if (!double.TryParse(Amt, out double rtgsAmt) || rtgsAmt < .1)
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please enter valid amount";
            }
            else if (!Regex.IsMatch(Amt.Trim(), @"^[0-9]*(|\.[0-9]{2}|\.[0-9]{1})$") || !Regex.IsMatch(Amt.Trim(), @"^[0.1-9]{0,13}$"))
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please enter valid amount";
            }
            else if (Convert.ToDouble(Amt) < 200000)
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Minimum amount should be  2,00,000";
            }
            else if (string.IsNullOrEmpty(Remarks))
            {
                RemarksError = false;
                RemarksError = true;
                RemarksErrorText = "Please enter remarks";
            }
            else if (Remarks.Contains("*") || Remarks.Contains(",") || Remarks.Contains("&") || Remarks.Contains("!") || Remarks.Contains("#") || Remarks.Contains("@") || Remarks.Contains("+"))
            {
                RemarksError = false;
                RemarksError = true;
                RemarksErrorText = "Remarks should not contain any special character.";
            }
            else if (!Regex.IsMatch(Remarks, @"^[a-zA-Z0-9\ ]*$") || Regex.IsMatch(Remarks, @"^[\ ]*$"))
            {
                RemarksError = false;
                RemarksError = true;
                RemarksErrorText = "Remarks should not contain any special character.";
            }

            else
            {
                // Every field is passed as a raw string; BenName, BenAccNo, BeneIFSC, TPIN and
                // NEFTAddress are only read here and come in through their bindable setters.
                await NavigationService.PushAsync(new ReviewTransferRTGS(accno, BenName, BenAccNo, BeneIFSC, Amt, Remarks, TotalBal, Acctype, TPIN, NEFTAddress));
            }
        }

        /// <summary>
        /// Shows the loader, asks the server for the balance of PrimaryAccountNumber, and on
        /// success hides the check button stack and shows the formatted total instead.
        /// </summary>
        private async void CheckBalanceClicked(object obj)
        {
            Acr.UserDialogs.UserDialogs.Instance.ShowLoading("", null);
            try
            {
                ElveTro.Models.FSwitchBalanceEnqRequest d1 = new ElveTro.Models.FSwitchBalanceEnqRequest();
                d1.AccountNumber = PrimaryAccountNumber;
                d1.CustNo = AppState.Current.LoginResponse.CustomerNumber;
                // A reply with Error.Code 0 carries the balance as a JSON string in Body, which is
                // deserialized separately.
                fresponse = await new RestClient().Invoke<FSwitchBalanceEnqRequest, FResponse>(d1, HeaderGlobal.Headers, "N");
                if (fresponse.Error.Code == 0)
                {
                    balanceresponse = JsonConvert.DeserializeObject<AccountBalanceDto>(fresponse.Body);
                    if (balanceresponse != null)
                    {
                        // The two stack flags are always set as opposite values, so exactly one of
                        // the button and the balance display is visible.
                        ButtonStack = false;
                        DisplayBalStack = true;
                        // eou formats the total as hi-IN currency, so a total of 250000 is shown
                        // as ₹2,50,000.00.
                        TotalBalanceLabel = eou(balanceresponse.TotalBalance.ToString());
                    }
                }
                else
                {
                    // An empty server message falls back to the generic text so the alert is never
                    // blank.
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
                // A transport failure puts the check button back in view, so the user can retry.
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                ButtonStack = true;
                DisplayBalStack = false;
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);

            }
            catch (Exception ex)
            {

                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }

            // Also runs after each catch, so on failure the loader is hidden more than once.
            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Checks the NEFT form. The order differs from RTGS: the format patterns run before the
        /// leading-separator check, there is no 2,00,000 minimum, and fewer remark symbols are
        /// listed.
        /// </summary>
        private async void onProceedClickedCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (string.IsNullOrEmpty(BenePicker))
            {
                Accounterror = false;
                Accounterror = true;
                BenePickerErrorText = "Please select registered beneficiary";
            }
            else if (string.IsNullOrEmpty(Amt))
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText= "Please enter amount";
            }
            else if (!Regex.IsMatch(Amt.Trim(), @"^[0-9]*(|\.[0-9]{2}|\.[0-9]{1})$") || !Regex.IsMatch(Amt.Trim(), @"^[0.1-9]{0,13}$"))
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please enter valid amount";
            }
            else if (Amt.ToString().StartsWith('.') || Amt.ToString().StartsWith(','))
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please enter valid amount";
            }
            else if (Convert.ToDouble(Amt) < 0.1)
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please enter valid amount";
            }
            else if (!Regex.IsMatch(Amt.Trim(), @"((^|, )([0.1-9]\d{0,12}(|\.\d{2})|[0.1-9]{0,13}))+$"))
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please enter valid amount";
            }
            else if (string.IsNullOrEmpty(Remarks))
            {
                RemarksError = false;
                RemarksError = true;
                RemarksErrorText = "Please enter remarks";
            }
            else if (Remarks.Contains("*") || Remarks.Contains(",") || Remarks.Contains("&") || Remarks.Contains("!") || Remarks.Contains("#"))
            {
                RemarksError = false;
                RemarksError = true;
                RemarksErrorText = "Remarks should not contain any special character.";
            }
            else if (!Regex.IsMatch(Remarks, @"^[a-zA-Z0-9\ ]*$")||Regex.IsMatch(Remarks, @"^[\ ]*$"))
            {
                RemarksError = false;
                RemarksError = true;
                RemarksErrorText = "Remarks should not contain any special character.";
            }

            else
            {
               // Goes to the NEFT review page with the same arguments, in the same order, as the
               // RTGS path.
               await NavigationService.PushAsync(new ReviewTransferNEFT(accno,BenName,BenAccNo,BeneIFSC,Amt,Remarks,TotalBal,Acctype,TPIN, NEFTAddress));
            }
        }

        /// <summary>
        /// Fetches the customer's payees, binds them into the collections and returns the current
        /// A2A payee names. On any failure it returns whatever names are already held. The loader
        /// is only hidden here, so callers are expected to show it.
        /// </summary>
        public async Task<ObservableCollection<string>> GetPayeeList()
        {
            try
            {
                ElveTro.Models.FSwitchManagePayeeRequest fServiceRequest = new ElveTro.Models.FSwitchManagePayeeRequest();

                PrineRo.FHttpClient.RestClient client = new PrineRo.FHttpClient.RestClient();

                // A VIEW request filtered only by customer, mobile number and payee type
                // "MBINTRA"; the other payee fields are sent empty.
                fServiceRequest.requestType = "VIEW";
                fServiceRequest.mobileNumber = HeaderGlobal.Headers.MobileNo;
                fServiceRequest.customerNumber = AppState.Current.LoginResponse.CustomerNumber;
                fServiceRequest.payeeType = "MBINTRA";
                fServiceRequest.payeeSubType = "";
                fServiceRequest.payeeName = "";
                fServiceRequest.payeeMobileNumber = "";
                fServiceRequest.payeeMmid = "";
                fServiceRequest.accountNumber = "";
                fServiceRequest.ifscCode = "";
                fServiceRequest.accountType = "";
                fServiceRequest.TPin = "";

                // Cleared before the call so a failed request cannot leave a previous reply in
                // place.
                fResponse = null;
                ElveTro.Models.FResponse response = await client.Invoke<ElveTro.Models.FSwitchManagePayeeRequest, ElveTro.Models.FResponse>(fServiceRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");
                fResponse = response;
                if (fResponse != null)
                {
                    if (fResponse.Error != null && fResponse.Error.Code == 0)
                    {
                        payeeRecordresponse = JsonConvert.DeserializeObject<List<FSwitchPayeeRecord>>(fResponse.Body);

                        if (payeeRecordresponse != null)
                        {
                            // BindPayeeList is async void, but its loop has no await, so the
                            // collections are filled before this line returns and before A2AList
                            // is read.
                            BindPayeeList();

                            // The loader is hidden on success only when the static bindlistclose
                            // flag is set, so another caller can keep it visible.
                            if (bindlistclose == true)
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            }
                        }
                        else
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        }
                    }
                    else if (fResponse.Error != null)
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    }
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    if (fresponse.Error.Message != "")
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, 1), true);
                    }
                    else
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                }
            }
            catch (RestClientException ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }

            // Returns a fresh copy built from a2a_payeeList at this moment.
            return A2AList;
        }

        /// <summary>
        /// Clears the collections and refills them from payeeRecordresponse. Each record lands in
        /// PayeeList and, if its subtype is "A2A" or "P2A", also in the matching typed list and
        /// name list, each entry with its own random colour.
        /// </summary>
        public async void BindPayeeList()
        {
            try 
            {
                PayeeList.Clear();
                A2APayeeList.Clear();
                a2a_payeeList.Clear();
                A2AList.Clear();

                // An empty reply leaves the cleared lists empty, and a null one throws into the
                // general catch, which shows the generic alert.
                foreach (var data in payeeRecordresponse)
                {
                    if (data.payeeSubType == "A2A")
                    {
                        A2APayeeList.Add(new BeneficiaryList { payeeName = data.payeeName, payeeMobileNumber = data.payeeMobileNumber, payeeType = data.payeeType, payeeSubType = data.payeeSubType, payeeMmid = data.payeeMmid, accountNumber = data.accountNumber, ifscCode = data.ifscCode, BGColor = GenerateColor() });
                        a2a_payeeList.Add(data.payeeName);
                    }
                    if (data.payeeSubType == "P2A")
                    {
                        P2APayeeList.Add(new BeneficiaryList { payeeName = data.payeeName, payeeMobileNumber = data.payeeMobileNumber, payeeType = data.payeeType, payeeSubType = data.payeeSubType, payeeMmid = data.payeeMmid, accountNumber = data.accountNumber, ifscCode = data.ifscCode, BGColor = GenerateColor() });
                        p2a_payeeList.Add(data.payeeName);
                    }
                    PayeeList.Add(new BeneficiaryList { payeeName = data.payeeName, payeeMobileNumber = data.payeeMobileNumber, payeeType = data.payeeType, payeeSubType = data.payeeSubType,payeeMmid = data.payeeMmid, accountNumber = data.accountNumber,ifscCode = data.ifscCode, BGColor = GenerateColor() });
                    // Repeated per record, but the result is the same: the static list and
                    // PayeeList are one object.
                    BenePayeeList = PayeeList;
                }
            }
            catch (RestClientException ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }

        /// <summary>
        /// Finds an A2A payee by exact name and returns the first match when names repeat, or null
        /// when none match.
        /// </summary>
        public BeneficiaryList getA2APayee(string Name)
        {
            return A2APayeeList.FirstOrDefault(x => x.payeeName == Name);
        }

        /// <summary>
        /// Produces a random mid-to-dark hex colour as a "#RRGGBB" string, retrying until the
        /// colour is not near black.
        /// </summary>
        private static string GenerateColor()
        {
            Random random = new Random();
            string color;
            do
            {
                // Next(0x808080) gives 0 to 0x80807F, and the mask clears each channel's top and
                // lowest bits, so every channel is an even value from 0 to 0x7E. X6 pads to six
                // digits, so "#" plus three two-digit channels always results.
                color = string.Format("#{0:X6}", random.Next(0x808080) & 0x7E7E7E);
            } while (IsAlmostBlack(color));

            return color;
        }

        /// <summary>
        /// Reads each two-digit hex channel. 0x202020 gives 32 in every channel and is treated as
        /// near black, while 0x3A2010 has red 58 and is kept.
        /// </summary>
        private static bool IsAlmostBlack(string color)
        {
            int r = int.Parse(color.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
            int g = int.Parse(color.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
            int b = int.Parse(color.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
            return r < 50 && g < 50 && b < 50;
        }

        /// <summary>
        /// Turns a numeric string into Indian-grouped rupee text, such as "250000" to
        /// "₹2,50,000.00". If invariant parsing throws, it returns "₹" followed by the input
        /// unchanged, so "abc" becomes "₹abc".
        /// </summary>
        internal static string eou(string fare)
        {
            String s;
            try
            {
                var number = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                s = String.Format(new System.Globalization.CultureInfo("hi-IN"), "{0:c}", number);
            }
            catch (Exception)
            {
                s = "₹" + fare.ToString();
            }

            return s;
        }
    }
}
