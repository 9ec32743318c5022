/*
 * Backs a screen for transfers to another bank. It holds the entered beneficiary, IFSC, amount and
 * remarks, each with an error flag and error text for binding, and checks them. When every check
 * passes it opens the review page. IFSCUnfocessed resolves a bank name from an IFSC code, and
 * BenNameValidateByAccno fetches the beneficiary name for an account and IFSC; each returns an
 * empty string after an error popup when it fails. CheckBalanceClicked fetches the source account
 * balance and swaps the check-balance button for the formatted amount.
 */
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using System;
using System.Globalization;
using Acr.UserDialogs;
using Xamarin.Forms;
using System.Threading.Tasks;
using ElveTro.Models;
using System.Text.RegularExpressions;

using System.Linq;
using PrineRo.Popup;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using OblaVo.Globals;

namespace OblaVo.ViewModels
{
    class InterBankTransferViewModel : BaseViewModel
    {
        string _benaccno, _amt, _remarks, _benname, _beneifsc;
        /// <summary>
        /// Static, so every instance shares it. Both lookup methods set it to true when their
        /// service answers with code 0.
        /// </summary>
        public static bool ifscvalidate;

        public ElveTro.Models.AccountBalanceDto balanceresponse;
        public bool _benepickerenable;
        public ElveTro.Models.FResponse fresponse;
        public bool _remarkserror;
        public bool _amounterror;
        public bool _benifschaserror;

        public bool _benaccnohaserror;
        public bool _benhaserror;
        private bool _checkregisterdpayee;
        public bool BenePickerEnable { get { return _benepickerenable; } set { SetProperty(ref _benepickerenable, value); } }
        public string _benepickererrortext = " ";
        public string BenePickerErrorText { get { return _benepickererrortext; } set { SetProperty(ref _benepickererrortext, value); } }
        public string _benhaserrortext = " ";
        public string BenHasErrorText { get { return _benhaserrortext; } set { SetProperty(ref _benhaserrortext, value); } }
        public string _benifschaserrortext = " ";
        public string BeneIFSCHasErrorText { get { return _benifschaserrortext; } set { SetProperty(ref _benifschaserrortext, value); } }
        public string _benaccnohaserrortext = " ";
        public string BenAccNoHasErrorText { get { return _benaccnohaserrortext; } set { SetProperty(ref _benaccnohaserrortext, value); } }
        public string _amounterrortext = " ";
        public string AmountErrorText { get { return _amounterrortext; } set { SetProperty(ref _amounterrortext, value); } }
        public string _remarkserrortext = " ";
        public string RemarksErrorText { get { return _remarkserrortext; } set { SetProperty(ref _remarkserrortext, value); } }
        /// <summary>
        /// Each ...Error flag pairs with a ...ErrorText property. onProceedClickedCommand sets both
        /// when that field's rule fails.
        /// </summary>
        public bool RemarksError { get { return _remarkserror; } set { SetProperty(ref _remarkserror, value); } }
        public bool AmountError { get { return _amounterror; } set { SetProperty(ref _amounterror, value); } }
        public bool BeneIFSCHasError { get { return _benifschaserror; } set { SetProperty(ref _benifschaserror, value); } }
        public bool BenAccNoHasError { get { return _benaccnohaserror; } set { SetProperty(ref _benaccnohaserror, value); } }
        public bool BenHasError { get { return _benhaserror; } set { SetProperty(ref _benhaserror, value); } }
        /// <summary>
        /// When true, a picked beneficiary is required, and the 50,000 cap on amounts no longer
        /// applies.
        /// </summary>
        public bool CheckRegisterdPayee { get { return _checkregisterdpayee; } set { SetProperty(ref _checkregisterdpayee, value); } }
        /// <summary>
        /// Holds the selected registered beneficiary. It must be non-empty when CheckRegisterdPayee
        /// is true.
        /// </summary>
        public string BenePicker { get { return _benepicker; }   set { SetProperty(ref _benepicker, value); } }
        public string BenAccNo { get { return _benaccno; } set { SetProperty(ref _benaccno, value); } }
        public string BeneIFSC { get { return _beneifsc; } set { SetProperty(ref _beneifsc, value); } }
        public string BenName { get { return _benname; } set { SetProperty(ref _benname, value); } }
        public string Amt { get { return _amt; } set { SetProperty(ref _amt, value); } }

        private bool _accounterror;
        public bool Accounterror { get { return _accounterror; } set { SetProperty(ref _accounterror, value); } }
        private bool _buttonstack;
        /// <summary>
        /// ButtonStack and DisplayBalStack are set as opposites: the check-balance button shows
        /// until a balance fetch succeeds, and then the balance display replaces it.
        /// </summary>
        public bool ButtonStack { get { return _buttonstack; } set { SetProperty(ref _buttonstack, value); } }
        private bool _displaysalstack;
        public bool DisplayBalStack { get { return _displaysalstack; } set { SetProperty(ref _displaysalstack, value); } }

        public string _benepicker;


        public Command onProceed { get; set; }
        private string _accountno;
        public string PrimaryAccountNumber { get { return _accountno; } set { SetProperty(ref _accountno, value); } }
        private string _totalbalance;
        public string TotalBalanceLabel { get { return _totalbalance; } set { SetProperty(ref _totalbalance, value); } }
        public string accno;

        /// <summary>
        /// Both receive the constructor's balance argument; TotalBal is the one handed to the
        /// review page.
        /// </summary>
        public string TotalBal;
        public string TotalBal1;
        public Command CheckBalanceCommand { get; set; }

        public string Remarks
        {
            set
            {
                SetProperty(ref _remarks, value);
            }
            get
            {
                return _remarks;
            }
        }

        /// <summary>
        /// Starts with the check-balance button visible and the balance hidden. It wires both
        /// commands and keeps the source account, balance and account type for the review page.
        /// </summary>
        public InterBankTransferViewModel(string accountnumber, string TotalBalance,string AccType)
        {
            ButtonStack = true;
            DisplayBalStack = false;
            accno = accountnumber;
            TotalBal = TotalBalance;
            TotalBal1 = TotalBalance;
            Acctype = AccType;
            onProceed = new Command(onProceedClickedCommand);
            this.CheckBalanceCommand = new Command(CheckBalanceClicked);
            PrimaryAccountNumber = accountnumber;
        }

        /// <summary>
        /// Asks the service to validate an IFSC code and, on code 0, returns the bank name, which
        /// is also kept in BankName. A success with an empty bank name shows the response's status
        /// message but still returns the empty name. The failure paths (a null response, a null
        /// Error, a non-zero code or an exception) each set BankName to "" and show a popup before
        /// returning "", so callers read "" as failure.
        /// </summary>
        public async Task<string> IFSCUnfocessed(string ifsc)
        {
            try
            {
                try
                {
                    var client = new RestClient();
                    var request = new FSwitchIFSCCodeValidationRequest

                    {
                        IfscCode = ifsc,
                    };

                    FResponse  response = await client.Invoke<FSwitchIFSCCodeValidationRequest, FResponse>(request,HeaderGlobal.Headers);

                    if (response != null)
                    {
                        if (response.Error !=null)
                        {
                            if (response.Error.Code == 0)
                            {
                                var responseresult = JsonConvert.DeserializeObject<FSwitchIFSCCodeValidationResponse>(response.Body);
                                ifscvalidate = true;
                                UserDialogs.Instance.HideLoading();
                                BankName = responseresult.BankName;
                                if (string.IsNullOrEmpty(BankName))
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(responseresult.Status.Message, 0), true);
                                }
                                return BankName;
                            }
                            else
                            {
                                BankName = "";
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message, 0), true);
                                return BankName;
                            }
                        }
                        else
                        {
                     
                            BankName= "";
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            return BankName;
                        }
                       
                          
                    }
                    else
                    {
                        BankName = "";
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        return BankName;
                    }
                }
                catch (Exception ex)
                {
                    BankName = "";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    return BankName;
                }
            }
            catch (Exception e)
            {
                BankName = "";
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                return BankName;
            }

        }
        /// <summary>
        /// Fetches the balance of PrimaryAccountNumber for the logged-in customer. On code 0 with a
        /// body that deserializes, it hides the button and shows the balance formatted by ega. A
        /// non-zero code raises an alert with the service message, or with the generic text when
        /// the message is empty.
        /// </summary>
        private async void CheckBalanceClicked(object obj)
        {
   

            UserDialogs.Instance.ShowLoading("");
            try
            {

                var client = new RestClient();
                var request = new FSwitchBalanceEnqRequest
                {
                    AccountNumber = PrimaryAccountNumber,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber
                };

                fresponse = await client.Invoke<FSwitchBalanceEnqRequest, FResponse>(request,HeaderGlobal.Headers);
                if (fresponse.Error.Code == 0)
                {
                    balanceresponse = JsonConvert.DeserializeObject<ElveTro.Models.AccountBalanceDto>(fresponse.Body);
                    if (balanceresponse != null)
                    {
                        ButtonStack = false;
                        DisplayBalStack = true;
                        TotalBalanceLabel = ega(balanceresponse.TotalBalance.ToString());
                    }
                }
                else
                {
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

                // Restores the button so the user can try again.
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
           // Runs after success or a handled failure and closes the dialog opened at the start.
           UserDialogs.Instance.HideLoading();

        }
        /// <summary>
        /// Runs the validation rules in order and stops at the first that fails, setting only that
        /// field's error flag and text. The review page opens only when every rule passes. Fields
        /// are checked top to bottom, so the user sees one error at a time.
        /// </summary>
        async void onProceedClickedCommand(object obj)
        {

            // The previous activity time is passed to the session check before it is overwritten
            // with now.
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            if (CheckRegisterdPayee == true && string.IsNullOrEmpty(BenePicker))
            {
                // Setting false and then true makes the flag change twice, so a setter that
                // notifies only on change still reports it when the flag was already true. The
                // same pattern repeats in each branch below.
                Accounterror = false;
                Accounterror = true;
                BenePickerErrorText = "Please select registered beneficiary";
            }
            else if (string.IsNullOrEmpty(BenName))
            {
                BenHasError = false;
                BenHasError = true;
                BenHasErrorText = "Please fill beneficiary name";
            }
            else if (!Regex.IsMatch(BenName, @"^[a-zA-Z0-9_ ]*$") || Regex.IsMatch(BenName, @"^[_\ ]*$"))
            {
                BenHasError = false;
                BenHasError = true;
                BenHasErrorText = "Please fill valid  beneficiary name";
            }
            else if (string.IsNullOrEmpty(BenAccNo))
            {
                BenAccNoHasError = false;
                BenAccNoHasError = true;
                BenAccNoHasErrorText = "Please fill beneficiary account number";
            }
            else if (BenAccNo.Trim().Length < 8)
            {
                BenAccNoHasError = false;
                BenAccNoHasError = true;
                BenAccNoHasErrorText = " Beneficiary account number length should be greater than 8 digits ";
            }
            else if (BenAccNo.Trim().Length > 15)
            {
                BenAccNoHasError = false;
                BenAccNoHasError = true;
                BenAccNoHasErrorText = " Beneficiary account number length cannot be greater than 15 digits";
            }
            else if (!Regex.IsMatch(BenAccNo.Trim(), @"^[a-zA-Z0-9]+$"))
            {
                BenAccNoHasError = false;
                BenAccNoHasError = true;
                BenAccNoHasErrorText = "Please fill valid beneficiary account number";
            }
            else if (string.IsNullOrEmpty(BeneIFSC))
            {
                BeneIFSCHasError = false;
                BeneIFSCHasError = true;
                BeneIFSCHasErrorText = "Please enter valid IFSC code";
            }
            else if (BeneIFSC.Length != 11)
            {
                BeneIFSCHasError = false;
                BeneIFSCHasError = true;
                BeneIFSCHasErrorText = "IFSC code cannot be more than 11";
            }
            else if (!Regex.IsMatch(BeneIFSC, @"[A-Z|a-z]{4}([0])[[A-Z|a-z|0-9]{6}$"))
            {
                BeneIFSCHasError = false;
                BeneIFSCHasError = true;
                BeneIFSCHasErrorText = "Please enter valid IFSC code";
            }
            else if (BeneIFSC.Contains("DALLAVEX"))
            {
                BeneIFSCHasError = false;
                BeneIFSCHasError = true;
                BeneIFSCHasErrorText = "Own account cannot be add, use within bank transfer.";
            }

            else if (string.IsNullOrEmpty(Amt))
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please enter amount";
            }

            else if (!Regex.IsMatch(Amt.Trim(), @"^[0-9]*(|\.[0-9]{2}|\.[0-9]{1})$")||!Regex.IsMatch(Amt.Trim(), @"^[0.1-9]{0,13}$"))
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
            else if (Convert.ToDouble(Amt, CultureInfo.InvariantCulture) < 0.1)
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
            else if (Convert.ToDouble(Amt, CultureInfo.InvariantCulture) > 50000 && CheckRegisterdPayee == false)
            {
                AmountError = false;
                AmountError = true;
                AmountErrorText = "Please register the beneficary to tansfer more than 50,000.";
            }
            else if (string.IsNullOrEmpty(Remarks))
            {
                RemarksError = false;
                RemarksError = true;
                RemarksErrorText = "Please enter remark";
            }
            else if (Remarks.Contains("/") || Remarks.Contains(",") || Remarks.Contains("&") || Remarks.Contains("!") || Remarks.Contains("#"))
            {
                RemarksError = false;
                RemarksError = true;
                RemarksErrorText = "Remark should not contain any special character.";

            }
            else if (!Regex.IsMatch(Remarks, @"^[a-zA-Z0-9\ ]*$") || Regex.IsMatch(Remarks, @"^[\ ]*$"))
            {
                RemarksError = false;
                RemarksError = true;
                RemarksErrorText = "Remarks should not contain any special character.";
            }
            else
            {
                // Hands the validated inputs, source account, balance, account type and TPIN to
                // the review page; Amt goes on as the entered text.
                await NavigationService.PushAsync(new OblaVo.Views.Transfer.ReviewTransferInter(accno, BenName, BenAccNo, BeneIFSC, Amt, Remarks, TotalBal, Acctype,TPIN));
            }

        }
        /// <summary>
        /// Looks up the beneficiary name for an account and IFSC, sending the logged-in customer's
        /// name with fixed "IMPS" and "MB" values. On code 0 it returns the name with each run of
        /// characters outside letters, digits and underscore replaced by one space, so "R.K.
        /// SHARMA" becomes "R K SHARMA". Any failure shows a popup and returns "". The response is
        /// also kept in the shared fresponse field.
        /// </summary>
        public async Task<string> BenNameValidateByAccno(string accnumber,string ifsc)
        {
            string BeneficiaryName = "";
            try
            {
                try
                {
                    var client = new RestClient();
                    var request = new FSwitchBeneficiaryLookupRequestNpci



                    {
                        RemitterName = AppState.Current.LoginResponse.CustomerName,
                        BenefAccountNo = accnumber,
                        BenefIfsc = ifsc,
                        SubProductType = "IMPS",
                        ChannelId = "MB",
                    };
                    // Cleared so that a failed call doesn't leave the previous response in the
                    // shared field.
                    fresponse = null;

                    fresponse = await client.Invoke<FSwitchBeneficiaryLookupRequestNpci, FResponse>(request,HeaderGlobal.Headers);

                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {

                                var result = JsonConvert.DeserializeObject<FSwitchBeneficiaryLookupResponseNpci>(fresponse.Body);

                                ifscvalidate = true;
                                UserDialogs.Instance.HideLoading();
                                BeneficiaryName = Regex.Replace(result.beneName, "[^a-zA-Z0-9_]+", " ");
                           
                                if (string.IsNullOrEmpty(BeneficiaryName))
                                {
                                    BeneficiaryName = "";
                                }
                                return BeneficiaryName;

                            }
                            else
                            {
                        
                                BeneficiaryName = "";
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 0), true);
                                return BeneficiaryName;

                            }


                        }
                        else
                        {
                       
                            BeneficiaryName = "";
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 0), true);
                            return BeneficiaryName;

                        }

                    }
                    else
                    {
                   
                        BeneficiaryName = "";
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 0), true);
                        return BeneficiaryName;

                    }
                }
                catch (Exception ex)
                {
                    BeneficiaryName = "";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    return BeneficiaryName;
                }
            }
            catch (Exception e)
            {
                BeneficiaryName = "";
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                return BeneficiaryName;
            }
        }
        /// <summary>
        /// Parses the text with the invariant culture and formats it as hi-IN currency. When
        /// parsing fails it falls back to "₹" plus the raw text, so "abc" becomes "₹abc". Because
        /// it is static, no instance is needed.
        /// </summary>
        internal static string ega(string fare)
        {
            string pricePer = "";
            try
            {
                decimal quantity = decimal.Parse(fare, CultureInfo.InvariantCulture);
                pricePer = string.Format(new CultureInfo("hi-IN"), "{0:c}", quantity);

            }
            catch (Exception e)
            {
                pricePer = '₹' + fare.ToString();
                e.ToString();
            }
            return pricePer;
        }
        private string _TPIN;
        /// <summary>
        /// Passed unchanged to the review page along with the validated fields.
        /// </summary>
        public string TPIN { get { return _TPIN; } set { SetProperty(ref _TPIN, value); } }

        private string _TPINErrorText;
        public string TPINErrorText { get { return _TPINErrorText; } set { SetProperty(ref _TPINErrorText, value); } }
        private bool _TPINError;
        public bool TPINError { get { return _TPINError; } set { SetProperty(ref _TPINError, value); } }
        /// <summary>
        /// Set in the constructor and passed to the review page.
        /// </summary>
        public  string Acctype;
        /// <summary>
        /// Written by IFSCUnfocessed, and set to "" on each of its failure paths.
        /// </summary>
        public string BankName;
    }
}
