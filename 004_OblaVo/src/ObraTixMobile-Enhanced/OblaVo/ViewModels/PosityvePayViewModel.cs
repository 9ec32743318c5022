/*
 * Validates a positive-pay cheque entry and submits it to the server, then reports the result and
 * resets the form. The constructor loads the account list from the login response kept in AppState
 * and binds three commands. On submit, the entered fields are checked in a fixed order, and only
 * the first failing check sets its flag and message. When every check passes, a request goes out
 * through RestClient and the reply is judged at two levels: the transport envelope, then the
 * deserialized business status. Each command handler first runs the shared session-timeout check
 * and then refreshes the shared last-activity time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using OblaVo.Globals;
using PrineRo.Views;
using OblaVo.Views.OtherServices;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using PrineRo.FHttpClient;
using Rg.Plugins.Popup.Services;

namespace OblaVo.ViewModels
{
    class PosityvePayViewModel : BaseViewModel
    {
        private string _chequenumber;
        private string _Enterbeneficiaryname;
        private string _amount;
        private string _Enterremarkoptional;
        private string _chequedate;
        /// <summary>
        /// Starts enabled. It is cleared just before the request is sent and set back to true on
        /// each branch that handles the reply or an exception.
        /// </summary>
        private bool _posityvepaybuttonenable = true;
        private string _errorpicker = "";
        private string _errorcheque = "";
        private string _DateErrorText = "";
        private string _selectedItem = "";
        private string _erroramount = "";
        private string _errortext = "";
        /// <summary>
        /// Raw envelope of the latest submit. It is set to null before each call, so it never holds
        /// a reply from an earlier submit.
        /// </summary>
        public FResponse fResponse;
        /// <summary>
        /// The envelope body deserialized from JSON. It is only set when the envelope error code is
        /// 0.
        /// </summary>
        public CbsPositivePayResponse PositivePayResponse;
        /// <summary>
        /// Rebuilt by BindAccountNumber. It holds one account id per entry in the login response's
        /// account details.
        /// </summary>
        private List<string> accountList_Data = new List<string>();
        private string _accountnumberpicker;
        private bool _chequeerror;
        private bool _beneficiaryerror;
        private bool _amounterror;
        private bool _dateerror;
        private bool _accounterror;
        private string remarkErrorText;
        private bool remarkError;
        public FSwitchLoginValidationsResponse loginresponse;
        public string ChequeNumber
        {
            get { return _chequenumber; }
            set { SetProperty(ref _chequenumber, value); }
        }
        public string EnterBeneficiaryName
        {
            get { return _Enterbeneficiaryname; }
            set { SetProperty(ref _Enterbeneficiaryname, value); }
        }
        public string Amount
        {
            get { return _amount; }
            set { SetProperty(ref _amount, value); }
        }
        public string EnterRemarkOptional
        {
            get { return _Enterremarkoptional; }
            set { SetProperty(ref _Enterremarkoptional, value); }
        }
        public string ChequeDate
        {
            get { return _chequedate; }
            set { SetProperty(ref _chequedate, value); }
        }
        public string SelectedAccountNumber
        {
            get { return _accountnumberpicker; }
            set { SetProperty(ref _accountnumberpicker, value); }
        }
        public bool ChequeError
        {
            get { return _chequeerror; }
            set { SetProperty(ref _chequeerror, value); }
        }
        public bool BeneficiaryError
        {
            get { return _beneficiaryerror; }
            set { SetProperty(ref _beneficiaryerror, value); }
        }
        public bool AmountError
        {
            get { return _amounterror; }
            set { SetProperty(ref _amounterror, value); }
        }
        public bool DateError
        {
            get { return _dateerror; }
            set { SetProperty(ref _dateerror, value); }
        }
        public bool Accounterror
        {
            get { return _accounterror; }
            set { SetProperty(ref _accounterror, value); }
        }
        public string RemarkErrorText
        {
            get { return remarkErrorText; }
            set { SetProperty(ref remarkErrorText, value); }
        }
        public bool RemarkError
        {
            get { return remarkError; }
            set { SetProperty(ref remarkError, value); }
        }
        public bool PosityvePayButtonEnable
        {
            get { return _posityvepaybuttonenable; }
            set { SetProperty(ref _posityvepaybuttonenable, value); }
        }
        public string ErrorPicker
        {
            get
            {
                return _errorpicker;
            }
            set
            {
                SetProperty(ref _errorpicker, value);
            }
        }
        public string ErrorCheque
        {
            get
            {
                return _errorcheque;
            }
            set
            {
                SetProperty(ref _errorcheque, value);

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
        public string SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                SetProperty(ref _selectedItem, value);
            }
        }
        public string ErrorAmount
        {
            get
            {
                return _erroramount;
            }
            set
            {
                SetProperty(ref _erroramount, value);
            }
        }
        public string ErrorText
        {
            get
            {
                return _errortext;
            }
            set
            {
                SetProperty(ref _errortext, value);
            }
        }
        public ObservableCollection<string> AccountsourceList_Data
        {
            // Each read wraps a new ObservableCollection around the current list. Readers get a
            // snapshot, and changes made to that collection are not written back.
            get { return new ObservableCollection<string>(accountList_Data); }
        }
        public Command PosityvePayCommand { get; set; }
        public Command PosityvePayPageCommand { get; set; }
        public Command PositivePayHistoryCommand { get; set; }
        public PosityvePayViewModel()
        {
            // The login response must be assigned before BindAccountNumber runs, because that
            // method reads it.
            loginresponse = AppState.Current.LoginResponse;
            BindAccountNumber();
            PosityvePayCommand = new Command(OnClickPosityvePayCommand);
            PosityvePayPageCommand = new Command(OnClickPosityvePayPageCommand);
            PositivePayHistoryCommand = new Command(OnClickPosHis);
        }

        private async void OnClickPosHis(object obj)
        {
            // The last-activity time is passed to the timeout check before it is overwritten with
            // now. Swapping the two lines would always check against the current moment.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new PositivePayHistoryScreen());
        }

        private async void OnClickPosityvePayPageCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new PosityvePayScreen());
        }
        /// <summary>
        /// Rebuilds the account picker source from the login response. If the login response or its
        /// account list is null, the foreach throws a NullReferenceException. The general catch
        /// handles it by hiding any loading dialog and showing the generic error alert.
        /// </summary>
        public async void BindAccountNumber()
        {
           
            try
            {
                accountList_Data = new List<string>();
                foreach (var accounts in loginresponse.AccountDetailslst)
                {
                    accountList_Data.Add(accounts.PrdAcctId15Digit);

                }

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
        /// Checks run as one else-if chain, so only the first failing field is flagged on each tap.
        /// The order is account, cheque number, beneficiary, amount, date, then remark. The request
        /// is built only when all checks pass.
        /// </summary>
        private async void OnClickPosityvePayCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            // Both bounds carry the current time of day. The window is three months back to twelve
            // months ahead of this moment.
            DateTime ThreeMonths = DateTime.Now.AddMonths(-3);
            DateTime oneYear = DateTime.Now.AddMonths(12);

            if (string.IsNullOrEmpty(SelectedAccountNumber))
            {

                // The flag is cleared before it is set. This makes the assignment of true a change
                // of value even if the flag was already raised by an earlier tap, so a binding
                // that reacts to changes sees it again.
                Accounterror = false;
                Accounterror = true;
                ErrorPicker = "Please select the account number";
            }

            else if (string.IsNullOrEmpty(ChequeNumber))
            {
                ChequeError = false;
                ChequeError = true;
                ErrorCheque = "Please enter cheque number";
            }
            else if (!Regex.IsMatch(ChequeNumber, @"^[a-zA-Z0-9]+$"))
            {
                // The pattern allows only ASCII letters and digits. "12-345" is rejected here,
                // while "12345A" passes on to the length checks.
                ChequeError = false;
                ChequeError = true;
                ErrorCheque = "Invalid cheque number";
            }
            else if (ChequeNumber.Length > 6)
            {
                // After the pattern check, exactly six characters are accepted. For example,
                // "1234567" fails here.
                ChequeError = false;
                ChequeError = true;
                ErrorCheque = "Cheque number should 6 digit only";
            }
            else if (ChequeNumber.Length < 6)
            {
                // "12345" fails here, which gives the same message as the too-long case.
                ChequeError = false;
                ChequeError = true;
                ErrorCheque = "Cheque number should 6 digit only";
            }
            
            else if (ChequeNumber.Contains('.'))
            {
                ChequeError = true;
                ErrorCheque = " Instrument number should not contain any special character";
            }
            else if (string.IsNullOrEmpty(EnterBeneficiaryName))
            {
                BeneficiaryError = false;
                BeneficiaryError = true;
                ErrorText = "Please enter the beneficiary name";
            }

            else if (string.IsNullOrEmpty(Amount))
            {
                AmountError = false;
                AmountError = true;
                ErrorAmount = "Please enter amount";
            }
            else if (!double.TryParse(Amount, out double enteredAmount))
            {
                // double.TryParse uses the current culture. "abc" fails here, and the parsed value
                // is kept in enteredAmount for the next check.
                AmountError = false;
                AmountError = true;
                ErrorAmount = "Please enter valid amount";
            }
            else if (enteredAmount < 50000)
            {
                // Example: 49999.99 is rejected and 50000 is accepted, since the comparison is
                // strictly less than.
                AmountError = false;
                AmountError = true;
                ErrorAmount = "Minimum amount should be  50000";
            }
            else if (string.IsNullOrEmpty(ChequeDate))
            {
                DateError = false;
                DateError = true;
                DateErrorText = "Please select the Date";
            }
            else if(Convert.ToDateTime(ChequeDate) < ThreeMonths)
            {
                // Convert.ToDateTime parses the string using the current culture, and a date
                // without a time becomes midnight. Because ThreeMonths keeps the current time of
                // day, a cheque dated exactly three months ago is earlier than the bound and is
                // rejected.
                DateError = false;
                DateError = true;
                DateErrorText = "Cheque Date should be within 3 months only";
            }
            else if(Convert.ToDateTime(ChequeDate) > oneYear)
            {
                // A date later than twelve months from this moment is rejected. A date on that
                // same calendar day, at midnight, still passes.
                DateError = false;
                DateError = true;
                DateErrorText = "Cheque Date should not be more than a year";
            }
            else if (string.IsNullOrEmpty(EnterRemarkOptional))
            {
                // The remark is required in this chain. A null or empty value stops submission
                // with this message.
                RemarkError = false;
                RemarkError = true;
                RemarkErrorText = "Please enter remarkS";
            }
            else if (EnterRemarkOptional.Contains(".") || EnterRemarkOptional.Contains(",") || EnterRemarkOptional.Contains("&") || EnterRemarkOptional.Contains("!") || EnterRemarkOptional.Contains("#"))
            {
                // These five characters get their own singular-worded message. Other symbols fall
                // through to the pattern check below.
                RemarkError = false;
                RemarkError = true;
                RemarkErrorText = "Remark should not contain any special character.";
            }
            else if (!Regex.IsMatch(EnterRemarkOptional, @"^[a-zA-Z0-9\ ]*$") || Regex.IsMatch(EnterRemarkOptional, @"^[\ ]*$"))
            {
                // The remark must consist of ASCII letters, digits and spaces, and must not be
                // only spaces. "Paid rent 2" passes, "   " fails the second pattern and "rent-due"
                // fails the first.
                RemarkError = false;
                RemarkError = true;
                RemarkErrorText = "Remarks should not contain any special character.";
            }
            else
            {
                // Disabling the button before the call blocks repeat taps while the request is in
                // flight.
                PosityvePayButtonEnable = false;

                FSwitchPositvePayRequest fSwitchPositvePayRequest = new FSwitchPositvePayRequest()
                {
                    AccountNumber = SelectedAccountNumber,
                    BeneficiaryName = EnterBeneficiaryName,
                    Amount = Convert.ToDouble(Amount),
                    CustomerNumber = loginresponse.CustomerNumber,
                    Remarks = EnterRemarkOptional,
                    InstrumentDate = ChequeDate,
                    InstrumentNo = ChequeNumber


                };
                try
                {
                    PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();
                    fResponse = null;
                    UserDialogs.Instance.ShowLoading("", null);
                    // The request is sent with the global headers and the literal "N" argument as
                    // given. The reply is typed as the generic FResponse envelope.
                    var TransactionResponse = await restClient.Invoke<FSwitchPositvePayRequest, FResponse>(fSwitchPositvePayRequest, HeaderGlobal.Headers, "N");
                    fResponse = TransactionResponse;


                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            // A code of 0 marks the envelope as accepted. Only then is its Body
                            // deserialized into the positive-pay response.
                            if (fResponse.Error.Code == 0)
                            {
                                PositivePayResponse = JsonConvert.DeserializeObject<CbsPositivePayResponse>(fResponse.Body);
                                if (PositivePayResponse != null)
                                {
                                    // A resultCode of 0 is the business-level success. Any other
                                    // code shows the server's message and leaves the entered
                                    // fields in place so they can be edited.
                                    if (PositivePayResponse.ResponseStatus.resultCode == 0)
                                    {
                                        var modelposityve = new PosityvePayScreen();
                                        UserDialogs.Instance.HideLoading();
                                        // The loading dialog is hidden before the success popup is
                                        // pushed. Hiding it first keeps it from covering the
                                        // popup.
                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup(PositivePayResponse.ResponseStatus.Message, 1), true);
                                        modelposityve.ClearPicker();
                                        // Every input and the picker selection are cleared after
                                        // success so the next entry starts empty. The button is
                                        // then enabled again.
                                        SelectedAccountNumber = "";
                                        SelectedItem = "";
                                        ChequeNumber = "";
                                        EnterBeneficiaryName = "";
                                        Amount = "";
                                        ChequeDate = "";
                                        EnterRemarkOptional = "";
                                        PosityvePayButtonEnable = true;
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        PosityvePayButtonEnable = true;
                                        await AlertService.ShowErrorAlert(PositivePayResponse.ResponseStatus.Message);
                                    }
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    PosityvePayButtonEnable = true;
                                    await AlertService.ShowErrorAlert(fResponse.Error.Message);
                                }
                               
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                PosityvePayButtonEnable = true;
                                await AlertService.ShowErrorAlert(fResponse.Error.Message);
                            }

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            PosityvePayButtonEnable = true;
                            await AlertService.ShowErrorAlert(fResponse.Error.Message);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        PosityvePayButtonEnable = true;
                        await AlertService.ShowErrorAlert(fResponse.Error.Message);
                    }



                }


                catch (RestClientException ex)
                {
                    // On any exception the inputs are cleared, but SelectedItem is not. A generic
                    // message replaces the exception text.
                    SelectedAccountNumber = "";
                    ChequeNumber = "";
                    EnterBeneficiaryName = "";
                    Amount = "";
                    ChequeDate = "";
                    EnterRemarkOptional = "";
                    UserDialogs.Instance.HideLoading();
                    PosityvePayButtonEnable = true;
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);


                }
                catch (Exception ex)
                {
                    SelectedAccountNumber = "";
                    ChequeNumber = "";
                    EnterBeneficiaryName = "";
                    Amount = "";
                    ChequeDate = "";
                    EnterRemarkOptional = "";
                    UserDialogs.Instance.HideLoading();
                    PosityvePayButtonEnable = true;
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);


                }
            }






        }
    }
  
}
