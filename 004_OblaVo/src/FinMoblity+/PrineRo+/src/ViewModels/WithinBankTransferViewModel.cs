/*
 * Backs a form for transfers between accounts of the same bank. It takes the source account,
 * balance text and account type, binds beneficiary, amount, remarks and TPIN fields to matching
 * error flags and texts, and exposes two commands. AccNumberUnFocused asks the server to validate
 * a beneficiary account, sets the static accvalidate flag on success and returns the IFSC code.
 * CheckBalanceClicked fetches the live balance and swaps the balance button for a formatted label.
 * onProceedClickedCommand checks every field in order and requires accvalidate to be set already,
 * then opens the ReviewFransfer page with the collected values.
 */
using System;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Threading.Tasks;
using OblaVo.Globals;
using OblaVo.Models;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using OblaVo.Util;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Rg.Plugins.Popup.Services;
using System.Globalization;

namespace OblaVo.ViewModels
{
    internal class WithinBankTransferViewModel : BaseViewModel
    {
        private string _benaccno;
        private string _amt;
        private string _remarks;
        private string _benname;
        public FResponse fresponse;
        public AccountBalanceDto balanceresponse;
        public bool _benepickerenable;
        public bool _remarkserror;
        public bool _amounterror;
        public bool _benaccnohaserror;
        public bool _accounterror;
        public bool _benhaserror;
        /// <summary>
        /// accno and TotalBal keep the constructor's account number and balance text for forwarding
        /// to the review page; TotalBalanceLabel may later be replaced, but TotalBal is not.
        /// </summary>
        public string _benepicker, accno, TotalBal, TotalBal1;
        private bool _checkregisterdpayee;
        private bool _buttonstack;
        private bool _displaysalstack;
        private string _accountno;
        private string _totalbalance;
        private bool _proceedbtnenable;
        private string _TPIN;
        private string _TPINErrorText;
        private bool _TPINError;

        public bool BenePickerEnable
        {
            get { return _benepickerenable; }
            set { SetProperty(ref _benepickerenable, value); }
        }

        public string BenePickerErrorText
        {
            get { return _benepickererrortext; }
            set { SetProperty(ref _benepickererrortext, value); }
        }

        public string BenHasErrorText
        {
            get { return _benhaserrortext; }
            set { SetProperty(ref _benhaserrortext, value); }
        }

        public string BenAccNoHasErrorText
        {
            get { return _benaccnohaserrortext; }
            set { SetProperty(ref _benaccnohaserrortext, value); }
        }

        public string AmountErrorText
        {
            get { return _amounterrortext; }
            set { SetProperty(ref _amounterrortext, value); }
        }

        public string RemarksErrorText
        {
            get { return _remarkserrortext; }
            set { SetProperty(ref _remarkserrortext, value); }
        }

        public bool RemarksError
        {
            get { return _remarkserror; }
            set { SetProperty(ref _remarkserror, value); }
        }

        public bool AmountError
        {
            get { return _amounterror; }
            set { SetProperty(ref _amounterror, value); }
        }

        public bool BenAccNoHasError
        {
            get { return _benaccnohaserror; }
            set { SetProperty(ref _benaccnohaserror, value); }
        }

        public bool Accounterror
        {
            get { return _accounterror; }
            set { SetProperty(ref _accounterror, value); }
        }

        public bool BenHasError
        {
            get { return _benhaserror; }
            set { SetProperty(ref _benhaserror, value); }
        }

        public string BenePicker
        {
            get { return _benepicker; }
            set { SetProperty(ref _benepicker, value); }
        }

        public string BenAccNo
        {
            get { return _benaccno; }
            set
            {
                SetProperty(ref _benaccno, value);
            }
        }

        public bool CheckRegisterdPayee
        {
            get { return _checkregisterdpayee; }
            set
            {
                SetProperty(ref _checkregisterdpayee, value);
            }
        }

        public string BenName
        {
            get { return _benname; }
            set
            {
                SetProperty(ref _benname, value);
            }
        }

        public string Amt
        {
            get { return _amt; }
            set
            {
                SetProperty(ref _amt, value);
            }
        }

        public bool ButtonStack
        {
            get { return _buttonstack; }
            set
            {
                SetProperty(ref _buttonstack, value);
            }
        }

        public bool DisplayBalStack
        {
            get { return _displaysalstack; }
            set
            {
                SetProperty(ref _displaysalstack, value);
            }
        }

        public string PrimaryAccountNumber
        {
            get { return _accountno; }
            set
            {
                SetProperty(ref _accountno, value);
            }
        }

        public string TotalBalanceLabel
        {
            get { return _totalbalance; }
            set
            {
                SetProperty(ref _totalbalance, value);
            }
        }

        public string Remarks
        {
            get { return _remarks; }
            set
            {
                SetProperty(ref _remarks, value);
            }
        }

        public bool ProceedBtnEnable
        {
            get { return _proceedbtnenable; }
            set { SetProperty(ref _proceedbtnenable, value); }
        }
        public string TPIN
        {
            get { return _TPIN; }
            set { SetProperty(ref _TPIN, value); }
        }
        public string TPINErrorText
        {
            get { return _TPINErrorText; }
            set { SetProperty(ref _TPINErrorText, value); }
        }
        public bool TPINError
        {
            get { return _TPINError; }
            set { SetProperty(ref _TPINError, value); }
        }

        public Command onProceed { get; set; }
        public Command CheckBalanceCommand { get; set; }
        public string _benepickererrortext = " ";
        public string _benhaserrortext = " ";
        public string _benaccnohaserrortext = " ";
        public string _amounterrortext = " ";
        public string _remarkserrortext = " ";
        FResponse fResponse;
        CbsValidateIntraResponse accresponse;
        /// <summary>
        /// Static, so one value is shared by every instance; only AccNumberUnFocused sets it, and
        /// onProceedClickedCommand refuses to continue while it is false.
        /// </summary>
        public static bool accvalidate;
        /// <summary>
        /// IFSC holds the code from the last successful validation, or an empty string after any
        /// failed one.
        /// </summary>
        public string IFSC, acctype;
        /// <summary>
        /// Starts with the balance button showing and the balance label hidden; TotalBalanceLabel
        /// shows the passed text until CheckBalanceClicked replaces it with a server value.
        /// </summary>
        public WithinBankTransferViewModel(string accountnumber, string TotalBalance, string AccType)
        {
            ButtonStack = true;
            DisplayBalStack = false;
            accno = accountnumber;
            TotalBal = TotalBalance;
            acctype = AccType;

            TotalBal1 = TotalBalance;
            onProceed = new Command(onProceedClickedCommand);
            CheckBalanceCommand = new Command(CheckBalanceClicked);
            PrimaryAccountNumber = accountnumber;
            TotalBalanceLabel = TotalBalance;


        }
        /// <summary>
        /// Returns the IFSC code for a beneficiary account, or an empty string whenever the call
        /// fails, showing an error popup in those cases. Every path closes the loading dialog, but
        /// this method never opens one. Two nested catch blocks both reset IFSC, so any exception
        /// ends in the generic error popup.
        /// </summary>
        public async Task<string> AccNumberUnFocused(string acno)
        {
            try
            {

                try
                {

                    RestClient client = new RestClient();
                    var request = new FSwitchValidateIntraAccountRequest
                    {
                        AccountNumber = acno
                    };
                    // Clearing the field first means a thrown call leaves no response from an
                    // earlier lookup behind.
                    fResponse = null;
                    fResponse = await client.Invoke<FSwitchValidateIntraAccountRequest, FResponse>(request, HeaderGlobal.Headers);
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                // accvalidate becomes true whenever Error.Code is 0, before the
                                // IFSC value is looked at.
                                accresponse = JsonConvert.DeserializeObject<CbsValidateIntraResponse>(fResponse.Body);
                                accvalidate = true;
                                UserDialogs.Instance.HideLoading();
                                IFSC = accresponse.IFSCCode;
                                // A successful reply with no IFSC code still shows the server's
                                // message in an error popup, and the method returns the empty
                                // value.
                                if (string.IsNullOrEmpty(IFSC))
                                {
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fResponse.Error.Message, 0), true);
                                }

                            }
                            else
                            {
                                // A nonzero code clears IFSC and shows the server's message.
                                IFSC = "";
                                UserDialogs.Instance.HideLoading();

                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fResponse.Error.Message, 0), true);
                            }

                        }
                        else {
                            IFSC = "";
                            UserDialogs.Instance.HideLoading();

                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0), true);
                            }

                        }
                    }
                    else
                    {
                        IFSC = "";
                        UserDialogs.Instance.HideLoading();

                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                    }

                }
                catch (Exception ex)
                {
                    IFSC = "";
                    UserDialogs.Instance.HideLoading();

                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                }

            }
            catch (Exception ex)
            {
                IFSC = "";
                UserDialogs.Instance.HideLoading();

                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            // The caller gets either the server's IFSC code or an empty string; there is no
            // separate failure signal.
            return IFSC;
        }

        /// <summary>
        /// Asks for the balance of PrimaryAccountNumber under the logged-in customer number. On
        /// Error.Code 0 with a body that parses, it hides ButtonStack, shows DisplayBalStack and
        /// writes the formatted balance into TotalBalanceLabel. Any other code shows the server
        /// message, or the generic text when that message is empty.
        /// </summary>
        private async void CheckBalanceClicked(object obj)
        {
            UserDialogs.Instance.ShowLoading(string.Empty);
            try
            {
                var client = new RestClient();
                var request = new FSwitchBalanceEnqRequest
                {
                    AccountNumber = PrimaryAccountNumber,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber
                };
                fresponse = await client.Invoke<FSwitchBalanceEnqRequest, FResponse>(request, HeaderGlobal.Headers);
                // fresponse and its Error are read without null checks; if either is null, the
                // resulting exception lands in the general catch below, which shows the generic
                // alert.
                if (fresponse.Error.Code == 0)
                {
                    balanceresponse = JsonConvert.DeserializeObject<AccountBalanceDto>(fresponse.Body);
                    if (balanceresponse != null)
                    {
                        ButtonStack = false;
                        DisplayBalStack = true;

                        // The balance goes through ToString and then ffl, so a value of 1234567.5
                        // shows as rupee currency in hi-IN format, such as ₹12,34,567.50.
                        TotalBalanceLabel = ffl(balanceresponse.TotalBalance.ToString());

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
                // Only a client failure resets the stacks, so the balance button shows again and
                // the user can retry.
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
            // This runs after every path, including the catch blocks that already closed the
            // dialog, so the dialog is always closed on exit.
            UserDialogs.Instance.HideLoading();
        }
        /// <summary>
        /// Validates the fields in a fixed order: picker, beneficiary name, account number, amount,
        /// then remarks. The first failure sets that field's flag and text and returns, so only one
        /// error is shown at a time. Each flag is set to false and then true so its value changes
        /// even if it was already true; a SetProperty that notifies only on change still raises an
        /// event.
        /// </summary>
        private async void onProceedClickedCommand(object obj)
        {

            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            try
            {
                // An empty picker raises Accounterror, but the message goes into
                // BenePickerErrorText.
                if (string.IsNullOrEmpty(BenePicker))
                {
                    Accounterror = false;
                    Accounterror = true;
                    BenePickerErrorText = "Please select registered beneficiary";
                    return;
                }
                if (string.IsNullOrEmpty(BenName))
                {
                    BenHasError = false;
                    BenHasError = true;
                    BenHasErrorText = "Please enter beneficiary Name";
                    return;
                }

                else if (!(Regex.IsMatch(BenName.Trim(), "^[a-zA-Z0-9_ ]+$")) || (Regex.IsMatch(BenName, @"^[_\ ]*$")))
                {
                    BenHasError = false;
                    BenHasError = true;
                    BenHasErrorText = "Please enter valid  beneficiary name";
                    return;
                }
                if (string.IsNullOrEmpty(BenAccNo))
                {
                    BenAccNoHasError = false;
                    BenAccNoHasError = true;
                    BenAccNoHasErrorText = "Please enter beneficiary account number";
                    return;
                }
                else if ((BenAccNo.Trim().Length) < 8)
                {
                    BenAccNoHasError = false;
                    BenAccNoHasError = true;
                    BenAccNoHasErrorText = " Beneficiary account number length should be 8 digits only";
                    return;
                }

                else if ((BenAccNo.Trim().Length) > 15)
                {

                    BenAccNoHasError = false;
                    BenAccNoHasError = true;
                    BenAccNoHasErrorText = " Beneficiary account number length cannot be greater than 15 digits";
                    return;
                }
                else if (!(Regex.IsMatch(BenAccNo.Trim(), "^[a-zA-Z0-9]+$")))
                {
                    BenAccNoHasError = false;
                    BenAccNoHasError = true;
                    BenAccNoHasErrorText = "Please enter valid beneficiary account number";
                    return;
                }
                else if (!accvalidate)
                {

                    BenAccNoHasError = false;
                    BenAccNoHasError = true;
                    BenAccNoHasErrorText = "Please enter valid beneficiary account number";
                    return;
                }
                if (string.IsNullOrEmpty(Amt))
                {
                    AmountError = false;
                    AmountError = true;
                    AmountErrorText = "Please enter  amount";
                    return;
                }
                else if (!(Regex.IsMatch(Amt.Trim(), "^[0-9]*(|\\.[0-9]{2}|\\.[0-9]{1})$")) | !(Regex.IsMatch(Amt.Trim(), "^[0.1-9]{0,13}$")))
                {
                    AmountError = false;
                    AmountError = true;
                    AmountErrorText = "Please enter valid amount";
                    return;
                }
                else if (Amt.ToString().StartsWith('.') || Amt.ToString().StartsWith(','))
                {
                    AmountError = false;
                    AmountError = true;
                    AmountErrorText = "Please enter valid amount";
                    return;
                }
                else if ((Convert.ToDouble(Amt)) < 0.1)
                {
                    AmountError = false;
                    AmountError = true;
                    AmountErrorText = "Please enter valid amount";
                    return;
                }
                else if (!(Regex.IsMatch((Amt.Trim()), @"((^|, )([0.1-9]\d{0,12}(|\.\d{2})|[0.1-9]{0,13}))+$")))
                {
                    AmountError = false;
                    AmountError = true;
                    AmountErrorText = "Please enter valid amount";
                    return;
                }

                // Remarks are required, and the checks below narrow them to letters, digits and
                // spaces.
                if (string.IsNullOrEmpty(Remarks))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Please enter remarks";
                    return;
                }
                else if ((Remarks).Contains("/") || (Remarks).Contains(",") || (Remarks).Contains("&") || (Remarks).Contains("!") || (Remarks).Contains("#"))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Remark should not contain any special character.";
                    return;
                }

                else if (!(Regex.IsMatch(Remarks, @"^[a-zA-Z0-9\ ]*$")) || (Regex.IsMatch(Remarks, @"^[\ ]*$")))
                {
                    RemarksError = false;
                    RemarksError = true;
                    if (Regex.IsMatch(Remarks, @"^[a-zA-Z0-9]*$"))
                    {
                        RemarksErrorText = "Remarks should not contain any special character.";
                    }
                    else
                    {
                        RemarksErrorText = "Remarks should not contain only special character.";
                    }
                    return;
                }

                // Passes the source account, beneficiary name and number as entered, amount,
                // remarks, the original balance text, account type and TPIN. TPIN is forwarded as
                // typed and is not checked by this method.
                await NavigationService.PushAsync(new PrineRo.Views.ReviewFransfer(accno, BenName, BenAccNo, Amt, Remarks, TotalBal, acctype, TPIN));
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Parses the text with the invariant culture, so a dot is the decimal separator, and
        /// formats it as currency in the hi-IN culture. If parsing fails, it falls back to the
        /// rupee sign plus the raw text; for example, "abc" becomes "₹abc".
        /// </summary>
        internal static string ffl(string fare)
        {
            string formatted;
            try
            {
                decimal value = decimal.Parse(fare, CultureInfo.InvariantCulture);
                formatted = string.Format(new CultureInfo("hi-IN"), "{0:c}", value);
            }
            catch (Exception ex)
            {
                formatted = "₹" + fare.ToString();
            }
            return formatted;
        }
    }
}
