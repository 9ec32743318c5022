/*
 * A view model for a two-step cardless cash withdrawal. It collects an account, an amount and a
 * transaction PIN, asks the server for an OTP, then checks the OTP the user enters and submits the
 * withdrawal. The first command (OnclickCardlessCash) checks the inputs and requests the OTP. On
 * success it switches the view's sections through the "true"/"false" string flags. The second
 * command (OnOTPSubmit) uses the amount and PIN kept from the first step, so it only makes sense
 * after the OTP request has succeeded. Both commands refresh the session timestamp and wrap their
 * server calls in a loading dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using ElveTro.Models;
using FinCommon;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using OblaVo.Globals;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    class CardlessCashWithdrawalEntryViewModel : BaseViewModel
    {
        #region Variables
        string _accountnumberpicker = "";
        string _amountentry = "";
        string _tpinentry = "";
        /// <summary>
        /// Holds the account numbers shown in the picker. BindAccountNumber replaces it as a whole.
        /// </summary>
        List<string> accountList_Data = new List<string>();
        string _otpcode = "";
        /// <summary>
        /// The OTP and card-detail sections are toggled with the strings "true" and "false", not
        /// with bools.
        /// </summary>
        string _otpdiv = "";
        string _cardetaildiv = "";
        public FSwitchLoginValidationsResponse loginresponse;
        bool _amounthaserror;
        bool _tpinhaserror;
        bool _otphaserror;
        #endregion
        #region Constructor
        public CardlessCashWithdrawalEntryViewModel()
        {
            // This must be assigned before BindAccountNumber runs, because that method iterates
            // the login response's account list.
            loginresponse = AppState.Current.LoginResponse;
            BindAccountNumber();
            // The OTP section starts hidden. Carddetailvisiblevalue stays empty until an OTP
            // request succeeds.
            Otpvisiblevalue = "false";
            OnclickCardlessCash = new Command(OnClickChequeCommand);
            OnOTPSubmit = new Command(OnClickOTPCommand);
        }
        #endregion
        #region Properties
        public string SelectedAccountNumber { get { return _accountnumberpicker; } set { SetProperty(ref _accountnumberpicker, value); } }
        public string Amount { get { return _amountentry; } set { SetProperty(ref _amountentry, value); } }
        public string TPIN { get { return _tpinentry; } set { SetProperty(ref _tpinentry, value); } }
        /// <summary>
        /// Each read returns a fresh ObservableCollection copied from the list. Replacing the list
        /// later raises no change notification for this property.
        /// </summary>
        public ObservableCollection<string> AccountsourceList_Data { get { return new ObservableCollection<string>(accountList_Data); } }
        public string OTPEntered { get { return _otpcode; } set { SetProperty(ref _otpcode, value); } }
        public string Otpvisiblevalue { get { return _otpdiv; } set { SetProperty(ref _otpdiv, value); } }
        public string Carddetailvisiblevalue { get { return _cardetaildiv; } set { SetProperty(ref _cardetaildiv, value); } }
        #endregion

        #region Methods
        /// <summary>
        /// Builds one entry per account, taken from its PrdAcctId15Digit value, in the order of the
        /// login response. A null response or null list throws inside the constructor, and the
        /// catch rethrows it unchanged.
        /// </summary>
        public void BindAccountNumber()
        {
            try
            {
                accountList_Data = new List<string>();
                foreach (FSwitchValidationAccountDetails account in loginresponse.AccountDetailslst)
                {
                    accountList_Data.Add(account.PrdAcctId15Digit);
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        #endregion


        #region Commands     
        public Command OnOTPSubmit { get; }
        public Command OnclickCardlessCash { get; }
        private async void OnClickChequeCommand(object obj)
        {
            // The previous activity time is passed to the session check before the current time is
            // stored, so the check sees the gap since the last action.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // Only exact empty strings are rejected, so whitespace passes. When both fields are
            // empty, both error flags are set so both show at once. In the single-field branches
            // the other flag keeps its old value until a full pass reaches the reset below.
            if (Amount == "" && TPIN == "")
            {
                AmountHasError = true;
                TPINHasError = true;
                return;
            }
            else if (Amount == "")
            {
                AmountHasError = true;
                return;
            }
            else if (TPIN == "")
            {
                TPINHasError = true;
                return;
            }
            AmountHasError = false;
            TPINHasError = false;
            try
            {
                var client = new RestClient();
                // Only the request type goes in the OTP request. The amount and PIN stay in the
                // properties until the OTP is confirmed.
                var req = new FSwitchOTPGenerationRequest()
                {
                    RequestType = "LOGINPIN"
                };

                UserDialogs.Instance.ShowLoading("");
                var response = await client.Invoke<FSwitchOTPGenerationRequest, ResponseStatus>(req, HeaderGlobal.Headers, "N");
                // A resultCode of 0 is treated as success. Any other value shows the server's
                // message and leaves the form as it is.
                if (response.resultCode == 0)
                {
                    // Shows the OTP section, hides the card details, and clears any OTP typed in
                    // an earlier attempt.
                    Otpvisiblevalue = "true";
                    Carddetailvisiblevalue = "false";
                    OTPEntered = "";
                    UserDialogs.Instance.HideLoading();
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(response.Message);
                }
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                // Status 500 shows a generic message. The 400, 401 and other codes show the
                // server's own message.
                if (ex.StatusCode == 400)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 401)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 500)
                {
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(ex.Message);
            }
        }
        private async void OnClickOTPCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // An empty OTP stops here without a server call.
            if (OTPEntered == "")
            {
                OTPHasError = true;
                return;
            }
            OTPHasError = false;
            try
            {
                var client = new RestClient();
                var req = new FSwitchOTPValidationRequest()
                {
                    OneTimePass = OTPEntered,
                    RequestType = "LOGINPIN"
                };

                UserDialogs.Instance.ShowLoading("");
                var response = await client.Invoke<FSwitchOTPValidationRequest, ResponseStatus>(req, HeaderGlobal.Headers, "N");
                if (response.resultCode == 0)
                {
                    var cashReq = new FSwitchCardLessCashWithdrawlRequest
                    {
                        TransaferAccountNumber = SelectedAccountNumber,
                        Amount = Convert.ToDouble(Amount),
                        TransactionPin = TPIN
                    };
                    var cashRes = await client.Invoke<FSwitchCardLessCashWithdrawlRequest, ResponseStatus>(cashReq, HeaderGlobal.Headers, "N");
                    if (cashRes.resultCode == 0)
                    {
                        Otpvisiblevalue = "false";
                        // On success the view goes back from the OTP section to the card details.
                        // The alert shows the OTP validation's message, not the withdrawal
                        // response's.
                        Carddetailvisiblevalue = "true";
                        UserDialogs.Instance.HideLoading();
                        await AlertService.ShowSuccessAlert(response.Message);
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await AlertService.ShowErrorAlert(cashRes.Message);
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(response.Message);
                }
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                if (ex.StatusCode == 400)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 401)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 500)
                {
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
            }
            catch (Exception ex)
            {
                // Here the alert is awaited before the loading dialog is hidden.
                await AlertService.ShowErrorAlert(ex.Message);
                UserDialogs.Instance.HideLoading();
            }
        }
        #endregion
        /// <summary>
        /// These error flags are bound by the view and set only by the two commands.
        /// </summary>
        public bool AmountHasError { get => _amounthaserror; set => SetProperty(ref _amounthaserror, value); }
        public bool TPINHasError { get => _tpinhaserror; set => SetProperty(ref _tpinhaserror, value); }
        public bool OTPHasError { get => _otphaserror; set => SetProperty(ref _otphaserror, value); }
    }
}
