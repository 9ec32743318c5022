/*
 * Runs the add and delete flows for NEFT/RTGS beneficiaries. Bindable properties hold the form
 * input, the error flag and text for each field, and the OTP state, while commands run validation
 * and REST calls. Adding takes two steps. ConfirmAddPayeeClicked validates the form, posts an add
 * request without an OTP and, if that succeeds, asks for an ADDBENEFICIARY OTP. onClickOTPSubmit
 * then checks the OTP and posts the same add request again with the OTP attached. IFSCUnfocessed
 * and BenNameValidateByAccno set the static ifscvalidate flag, and ConfirmAddPayeeClicked requires
 * it before it submits; each method stores its reply in the shared fResponse field.
 */
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Popup;
using OblaVo.Views.ManagePayee;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Newtonsoft.Json;
using PrineRo.Crypto;
using OblaVo.Globals;
using Acr.UserDialogs;
using PrineRo.Helpers;
using static PrineRo.FHttpClient.AppState.AppState;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// One instance holds the form for one beneficiary at a time. After a successful OTP-confirmed
    /// add, only the name, account number, IFSC and TPIN are cleared; the nickname, confirmation
    /// number and address keep their values.
    /// </summary>
    class ManageBeneNeftRtgsViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the reply of the most recent REST call from any method in this class. Each request
        /// overwrites it, so read it only straight after the await that filled it.
        /// </summary>
        public FResponse fResponse;
        /// <summary>
        /// This flag is static, so a value set by one instance is seen by every instance of this
        /// view model. It is set true after a successful IFSC lookup or beneficiary-name lookup,
        /// and ConfirmAddPayeeClicked refuses to submit while it is false.
        /// </summary>
        public static bool ifscvalidate = false;
        /// <summary>
        /// Holds the last successful IFSC lookup reply; only its BankName is read, and that value
        /// is copied into the BankName property.
        /// </summary>
        private FSwitchIFSCCodeValidationResponse ifscresponse;
        private List<FSwitchPayeeRecord> payeeresponse;
        /// <summary>
        /// Holds the body of add, delete and OTP-generation replies, parsed as ResponseStatus. The
        /// add and delete paths treat resultCode 0 as success and use Something_Went_Wrong when
        /// Message is empty.
        /// </summary>
        public ResponseStatus response;
        /// <summary>
        /// Created empty in the constructor; no method in this class adds to it or removes from it.
        /// </summary>
        public ObservableCollection<BeneficiaryList> PayeeList { get; set; }
        /// <summary>
        /// The command parameter is the tapped row; OnClickDeletePayee reads it as a
        /// BeneficiaryList.
        /// </summary>
        public Command<object> DeletePayeeClick { get; }
        public Command<object> AddPayee { get; }
        public Command ConfirmAddPayee { get; }



        /// <summary>
        /// ResendOTP and OTPSublitClick are get-only properties declared lower down, so this
        /// constructor is the only place they can be assigned.
        /// </summary>
        public ManageBeneNeftRtgsViewModel()
        {
            PayeeList = new ObservableCollection<BeneficiaryList>();
            DeletePayeeClick = new Command<object>(OnClickDeletePayee);
            AddPayee = new Command<object>(AddPayeeClicked);
            ConfirmAddPayee = new Command(ConfirmAddPayeeClicked);
            ResendOTP = new Command(onClickResendOTP);
            OTPSublitClick = new Command(onClickOTPSubmit);
        }

        /// <summary>
        /// Second step of adding a beneficiary. It validates the typed OTP locally, posts it as an
        /// ADDBENEFICIARY validation request and, only if the server accepts it, repeats the add
        /// request with the OTP included. When the OTP is rejected or the call throws, the OTP
        /// entry is cleared so the user must type it again.
        /// </summary>
        private async void onClickOTPSubmit(object obj)
        {
            // This check covers null, empty and whitespace-only input, so no request is sent for a
            // blank entry.
            if (string.IsNullOrEmpty(OTP) || string.IsNullOrWhiteSpace(OTP))
            {
                // The flag is set false and then true so that a SetProperty which only notifies on
                // change still raises a notification, even when the flag was already true from an
                // earlier failed attempt.
                OtpError = false;
                OtpError = true;
                OTPErrorText = "Please enter valid OTP";
                return;
            }
            if (OTP == "")
            {
                OtpError = false;
                OtpError = true;
                OTPErrorText = "Please enter valid OTP";
                return;
            }
            // Only a minimum length is enforced: "12345" is rejected and "123456" passes. There is
            // no upper bound and no digits-only check here.
            if (OTP.Length < 6)
            {
                OtpError = false;
                OtpError = true;
                OTPErrorText = "Please enter valid OTP";
                return;
            }

            try
            {

                // The OTP validation request carries only the request type and the typed OTP. The
                // beneficiary details are sent in the second call below.
                FSwitchOTPValidationRequest fSwitchAddPayeeRequest = new FSwitchOTPValidationRequest()
                {
                    RequestType = "ADDBENEFICIARY",
                    OneTimePass = OTP
                };
                RestClient client = new RestClient();
                UserDialogs.Instance.ShowLoading("", null);
                // An Error.Code of 0 means the OTP was accepted; only that branch goes on to
                // resend the add request.
                fResponse = await client.Invoke<FSwitchOTPValidationRequest, FResponse>(fSwitchAddPayeeRequest, HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {


                            UserDialogs.Instance.HideLoading();
                            try
                            {
                                // NEFTTPIN still holds the plain TPIN from the form, because the
                                // fields are cleared only after success. It is hashed again here
                                // rather than reusing the earlier hash.
                                string encryptTPIN = CryptoHelpers.GeneratePasswordHash(NEFTTPIN.ToString());
                                // This is the same payload ConfirmAddPayeeClicked sends, plus the
                                // OTP. BenefName already holds the nickname if the name was empty
                                // when the form was submitted.
                                FSwitchAddNeftRtgsPayeeRequest fSwitchAddPayeeRequest2 = new FSwitchAddNeftRtgsPayeeRequest()
                                {
                                    Type = "1",
                                    TxnType = "NEFTRTGS",
                                    AcNo = NEFTAccountNumber,
                                    Ifsc = NEFTIFSCCode,
                                    BenefName = NEFTBeneficiaryName,
                                    Tpin = encryptTPIN,
                                    CustNo = Current.LoginResponse.CustomerNumber,
                                    Address = NEFTAddress,
                                    otp = OTP
                                };
                                UserDialogs.Instance.ShowLoading("", null);
                                fResponse = await client.Invoke<FSwitchAddNeftRtgsPayeeRequest, FResponse>(fSwitchAddPayeeRequest2, HeaderGlobal.Headers, "N");

                                if (fResponse != null)
                                {
                                    if (fResponse.Error != null)
                                    {
                                        if (fResponse.Error.Code == 0)
                                        {
                                            // A transport-level success (Error.Code 0) is not
                                            // enough; the body's resultCode must also be 0 before
                                            // the add counts as done.
                                            response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                            if (response.resultCode == 0)
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                // The static flag on TransferPageViewModel is set
                                                // before the success popup is pushed.
                                                TransferPageViewModel.bindlistclose = true;
                                                await PopupNavigation.Instance.PushAsync(new SuccessPopup(response.Message, 2), true);
                                                // The form is cleared only on this path, so any
                                                // failure leaves the input in place for a retry.
                                                NEFTBeneficiaryName = "";
                                                NEFTAccountNumber = "";
                                                NEFTIFSCCode = "";
                                                NEFTTPIN = "";
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(string.IsNullOrEmpty(response.Message) ? AppState.Something_Went_Wrong : response.Message, 1), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            // When the add call returns a non-zero code it is
                                            // shown as an alert rather than a popup, and an empty
                                            // server message falls back to the generic text.
                                            if (fResponse.Error.Message == "")
                                            {
                                                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                                            }
                                            else
                                            {
                                                await AlertService.ShowErrorAlert(fResponse.Error.Message);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                    }
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                }
                            }
                            catch (RestClientException ex)
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                            }
                            catch (Exception ex)
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                            }
                        }
                        else
                        {
                            // The OTP was rejected. The entry is cleared and the server message is
                            // shown, while the beneficiary fields stay filled for another attempt.
                            UserDialogs.Instance.HideLoading();
                            OTP = "";
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        // This branch runs when the reply has no Error object; the OTP is cleared
                        // as in the rejection path.
                        UserDialogs.Instance.HideLoading();
                        OTP = "";
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                        else
                        {

                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    OTP = "";
                    if (fResponse.Error.Message == "")
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                    }
                }
            }
            catch (RestClientException ex)
            {
                // Any exception during OTP validation also clears the OTP entry before the generic
                // error is shown.
                UserDialogs.Instance.HideLoading();
                OTP = "";
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                OTP = "";
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
        }
        /// <summary>
        /// Asks for a fresh ADDBENEFICIARY OTP, sending the beneficiary name as variable1. This is
        /// the same request ConfirmAddPayeeClicked sends after the first add call. On success it
        /// shows the OTP section, hides the beneficiary section and restarts the countdown.
        /// </summary>
        public async void onClickResendOTP()
        {
            try
            {
                FSwitchOTPGenerationRequest fSwitchAddPayeeRequest = new FSwitchOTPGenerationRequest()
                {
                    RequestType = "ADDBENEFICIARY",
                    variable1 = NEFTBeneficiaryName
                };
                RestClient client = new RestClient();
                UserDialogs.Instance.ShowLoading("", null);
                fResponse = await client.Invoke<FSwitchOTPGenerationRequest, FResponse>(fSwitchAddPayeeRequest, HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            // The reply is parsed into response, but success here depends only on
                            // Error.Code.
                            response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                            // OTPStack is a string flag, so "True" is assigned as text.
                            // NEFTBeneficiary going false swaps the form section for the OTP
                            // section.
                            OTPStack = "True";
                            BtnEnable = true;
                            NEFTBeneficiary = false;
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup("OTP resend successfully", 0), true);
                            // OnTimeEvent is async void and is not awaited, so the countdown keeps
                            // running after this method returns.
                            OnTimeEvent();

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            // In every failure branch the submit button is set enabled so the user
                            // is not left without a way forward.
                            OTPSubmitButtonEnable = true;
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    if (fResponse.Error.Message == "")
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                    }
                }
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                OTPSubmitButtonEnable = true;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                OTPSubmitButtonEnable = true;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }

        }

        /// <summary>
        /// Filled by IFSCUnfocessed from the lookup reply; any failed lookup resets it to an empty
        /// string.
        /// </summary>
        string _bankName = "";
        public string BankName
        {
            get
            {
                return _bankName;
            }
            set
            {
                SetProperty(ref _bankName, value);
            }
        }
        string neftbenefname;
        /// <summary>
        /// Holds the name from the lookup or typed by the user. If it is empty at submit time,
        /// ConfirmAddPayeeClicked copies the nickname into it. The value is then sent as BenefName
        /// and as the OTP request's variable1.
        /// </summary>
        public string NEFTBeneficiaryName
        {
            get
            {
                return neftbenefname;
            }
            set
            {
                SetProperty(ref this.neftbenefname, value);
            }
        }
        string neftaccbenefnickname;
        /// <summary>
        /// Required only when the beneficiary name is empty; see the nickname checks in
        /// ConfirmAddPayeeClicked.
        /// </summary>
        public string NEFTAccBeneNickName
        {
            get
            {
                return neftaccbenefnickname;
            }
            set
            {
                SetProperty(ref neftaccbenefnickname, value);
            }
        }
        string neftaccountnumber;
        /// <summary>
        /// Must be 8 to 35 letters or digits. It is sent as AcNo in both add requests.
        /// </summary>
        public string NEFTAccountNumber
        {
            get
            {
                return neftaccountnumber;
            }
            set
            {
                SetProperty(ref this.neftaccountnumber, value);
            }
        }
        /// <summary>
        /// Compared with NEFTAccountNumber by exact string equality, so "12345678" and "12345678 "
        /// count as a mismatch.
        /// </summary>
        string neftconfirmaccountnumber;
        public string NEFTConfirmAccountNumber
        {
            get
            {
                return neftconfirmaccountnumber;
            }
            set
            {
                SetProperty(ref this.neftconfirmaccountnumber, value);
            }
        }
        string neftifsccode;
        /// <summary>
        /// Checked against a pattern and against ifscvalidate before submit, then sent unchanged as
        /// Ifsc.
        /// </summary>
        public string NEFTIFSCCode
        {
            get
            {
                return neftifsccode;
            }
            set
            {
                SetProperty(ref this.neftifsccode, value);
            }
        }
        /// <summary>
        /// Each ...HasError flag pairs with a ...HasErrorText string below. Validation sets the
        /// flag false and then true, and writes the text; no method here clears them.
        /// </summary>
        bool _neftbennamehaserror;
        public bool NEFTBenNameHasError
        {
            get
            {
                return _neftbennamehaserror;
            }
            set
            {
                SetProperty(ref this._neftbennamehaserror, value);
            }
        }

        bool _neftbennicknamehaserror;
        public bool NEFTAccBenNickNameHasError
        {
            get
            {
                return _neftbennicknamehaserror;
            }
            set
            {
                SetProperty(ref this._neftbennicknamehaserror, value);
            }
        }
        bool _neftacchaserror;
        public bool NEFTAccNoHasError
        {
            get
            {
                return _neftacchaserror;
            }
            set
            {
                SetProperty(ref this._neftacchaserror, value);
            }
        }
        bool _neftconfirmacchaserror;
        public bool NEFTConfirmAccNoHasError
        {
            get
            {
                return _neftconfirmacchaserror;
            }
            set
            {
                SetProperty(ref this._neftconfirmacchaserror, value);
            }
        }
        bool _neftisfchaserror;
        public bool NEFTIFSCHasError
        {
            get
            {
                return _neftisfchaserror;
            }
            set
            {
                SetProperty(ref this._neftisfchaserror, value);
            }
        }
        bool _nefttpinhaserror;
        public bool NEFTTPINHasError
        {
            get
            {
                return _nefttpinhaserror;
            }
            set
            {
                SetProperty(ref this._nefttpinhaserror, value);
            }
        }
        /// <summary>
        /// Holds the TPIN as typed. It is hashed with CryptoHelpers.GeneratePasswordHash each time
        /// a request is built, so the plain value is never placed in a request, and it is cleared
        /// after a successful add.
        /// </summary>
        string nefttpin;
        public string NEFTTPIN
        {
            get
            {
                return this.nefttpin;
            }
            set
            {
                SetProperty(ref this.nefttpin, value);
            }
        }

        /// <summary>
        /// Each message text is written together with its matching flag and shown under the field
        /// that failed.
        /// </summary>
        string _neftbennamehaserrortext = "";
        public string NEFTBenNameHasErrorText
        {
            get { return _neftbennamehaserrortext; }
            set
            {
                SetProperty(ref this._neftbennamehaserrortext, value);
            }
        }
        string _neftbennicknamehaserrortext = "";
        public string NEFTAccBenNickNameHasErrorText
        {
            get { return _neftbennicknamehaserrortext; }
            set
            {
                SetProperty(ref this._neftbennicknamehaserrortext, value);
            }
        }
        string _neftaccNohaserrortext = "";
        public string NEFTAccNoHasErrorText
        {
            get { return _neftaccNohaserrortext; }
            set
            {
                SetProperty(ref this._neftaccNohaserrortext, value);
            }
        }
        string _neftconfirmaccNohaserrortext = "";
        public string NEFTConfirmAccNoHasErrorText
        {
            get { return _neftconfirmaccNohaserrortext; }
            set
            {
                SetProperty(ref this._neftconfirmaccNohaserrortext, value);
            }
        }
        string _neftifschaserrortext = "";
        public string NEFTIFSCHasErrorText
        {
            get { return _neftifschaserrortext; }
            set
            {
                SetProperty(ref this._neftifschaserrortext, value);
            }
        }
        string _nefttpinhaserrortext = "";
        public string NEFTTPINHasErrorText
        {
            get { return _nefttpinhaserrortext; }
            set
            {
                SetProperty(ref this._nefttpinhaserrortext, value);
            }
        }
        /// <summary>
        /// After trimming, it must contain only letters, digits and spaces; it is sent as Address
        /// in both add requests.
        /// </summary>
        string _NEFTAddress;
        public string NEFTAddress
        {
            get
            {
                return this._NEFTAddress;
            }
            set
            {
                SetProperty(ref this._NEFTAddress, value);
            }
        }
        /// <summary>
        /// Unlike the other message fields, this one starts as a single space rather than an empty
        /// string.
        /// </summary>
        string _NEFTAddressHasErrorText = " ";
        public string NEFTAddressHasErrorText
        {
            get
            {
                return _NEFTAddressHasErrorText;
            }
            set
            {
                SetProperty(ref this._NEFTAddressHasErrorText, value);
            }
        }
        bool _NEFTAddressHasError;
        public bool NEFTAddressHasError
        {
            get
            {
                return this._NEFTAddressHasError;
            }
            set
            {
                SetProperty(ref this._NEFTAddressHasError, value);
            }
        }
        /// <summary>
        /// Starts true; it is set false whenever an OTP is generated, and no method here sets it
        /// back to true.
        /// </summary>
        bool _NEFTBeneficiary = true;
        public bool NEFTBeneficiary
        {
            get
            {
                return _NEFTBeneficiary;
            }
            set
            {
                SetProperty(ref _NEFTBeneficiary, value);
            }
        }
        /// <summary>
        /// Written only by onClickOTPSubmit's local checks; server rejections use popups instead.
        /// </summary>
        string oTPErrorText = "";
        public string OTPErrorText
        {
            get { return oTPErrorText; }
            set { SetProperty(ref this.oTPErrorText, value); }
        }
        /// <summary>
        /// Cleared after an OTP rejection or an exception during submit, and read by
        /// onClickOTPSubmit as both the checked and the sent value.
        /// </summary>
        string _otp;
        public string OTP
        {
            get { return _otp; }
            set { SetProperty(ref _otp, value); }
        }
        /// <summary>
        /// Starts as "Resend OTP". OnTimeEvent rewrites it every second during the countdown and
        /// restores it at zero.
        /// </summary>
        string seconds = "Resend OTP";
        public string Seconds
        {
            get { return seconds; }
            set { SetProperty(ref seconds, value); }
        }
        /// <summary>
        /// Set true in the failure branches of OTP generation and resend.
        /// </summary>
        bool _otpsubmitbuttonenable = true;
        public bool OTPSubmitButtonEnable
        {
            get { return _otpsubmitbuttonenable; }
            set { SetProperty(ref _otpsubmitbuttonenable, value); }
        }
        bool _otperror = false;
        public bool OtpError
        {
            get { return _otperror; }
            set { SetProperty(ref this._otperror, value); }
        }
        /// <summary>
        /// Set true when an OTP is generated, false on every countdown tick, and true again when
        /// the countdown reaches zero.
        /// </summary>
        bool btnEnable = true;
        public bool BtnEnable
        {
            get
            {
                return btnEnable;
            }
            set
            {
                SetProperty(ref btnEnable, value);
            }
        }
        /// <summary>
        /// A string rather than a bool: it holds "False" at first and becomes "True" once an OTP
        /// has been generated.
        /// </summary>
        string _otpdiv = "False";
        public string OTPStack
        {
            get { return _otpdiv; }
            set { SetProperty(ref _otpdiv, value); }
        }
        public Command ResendOTP { get; }
        public Command OTPSublitClick { get; }

        /// <summary>
        /// First step of adding a beneficiary. It validates the fields in a fixed order and stops
        /// at the first failure, so only one message is shown at a time. It then posts an add
        /// request without an OTP and, if the server accepts it, requests an ADDBENEFICIARY OTP to
        /// move the user to the OTP step.
        /// </summary>
        private async void ConfirmAddPayeeClicked()
        {
            try
            {
                // The session timestamp is refreshed here without first calling
                // TSession.sessionTimeOut, unlike AddPayeeClicked and OnClickDeletePayee.
                AppState.setOlderDate = DateTime.Now;
                // A nickname is needed only when no beneficiary name exists; when both are empty
                // the form is blocked at this first check.
                if (string.IsNullOrEmpty(NEFTAccBeneNickName) && string.IsNullOrEmpty(NEFTBeneficiaryName))
                {
                    NEFTAccBenNickNameHasError = false;
                    NEFTAccBenNickNameHasError = true;
                    NEFTAccBenNickNameHasErrorText = "Please enter the beneficiary nick name";

                    return;
                }
                else if (string.IsNullOrEmpty(NEFTAccBeneNickName) ? string.IsNullOrEmpty(NEFTBeneficiaryName) : NEFTAccBeneNickName.Length < 3 && string.IsNullOrEmpty(NEFTBeneficiaryName))
                {
                    // The ternary is true only when the nickname is non-empty, shorter than 3
                    // characters, and the name is empty. For example, nickname "ab" with an empty
                    // name fails here, but "ab" with a name filled in passes.
                    NEFTAccBenNickNameHasError = false;
                    NEFTAccBenNickNameHasError = true;
                    NEFTAccBenNickNameHasErrorText = "Beneficiary nick name cannot be less than 3 char.";

                    return;
                }
                else if (string.IsNullOrEmpty(NEFTAccBeneNickName) ? string.IsNullOrEmpty(NEFTBeneficiaryName) : !System.Text.RegularExpressions.Regex.IsMatch(NEFTAccBeneNickName, "^[a-zA-Z0-9_ ]*$") || System.Text.RegularExpressions.Regex.IsMatch(NEFTAccBeneNickName, @"^[_\ ]*$") && string.IsNullOrEmpty(NEFTBeneficiaryName))
                {
                    // Because ?: binds loosest and && binds tighter than ||, a nickname with any
                    // character outside letters, digits, underscore and space fails even when a
                    // name exists, such as "a-b". A nickname made only of underscores and spaces,
                    // such as "___", fails only when the name is empty.
                    NEFTAccBenNickNameHasError = false;
                    NEFTAccBenNickNameHasError = true;
                    NEFTAccBenNickNameHasErrorText = "Enter valid payee nick name";

                    return;
                }
                else if (string.IsNullOrEmpty(NEFTAccountNumber))
                {
                    // Account number checks begin here and run before any IFSC or TPIN checks.
                    NEFTAccNoHasError = false;
                    NEFTAccNoHasError = true;
                    NEFTAccNoHasErrorText = "Please enter the account number";

                    return;
                }
                else if (!System.Text.RegularExpressions.Regex.IsMatch(NEFTAccountNumber, "^[a-zA-Z0-9]+$"))
                {
                    // Only ASCII letters and digits are allowed, so spaces or dashes such as
                    // "1234-5678" fail here before the length checks run.
                    NEFTAccNoHasError = false;
                    NEFTAccNoHasError = true;
                    NEFTAccNoHasErrorText = " Please enter valid account number";

                    return;
                }
                else if (NEFTAccountNumber.Length < 8)
                {

                    // Length is counted in characters: "1234567" (7) fails and "12345678" (8)
                    // passes.
                    NEFTAccNoHasError = false;
                    NEFTAccNoHasError = true;
                    NEFTAccNoHasErrorText = "Account number cannot be less than 8 digits";

                    return;
                }
                else if (NEFTAccountNumber.Length > 35)
                {
                    // The upper limit is inclusive: 35 characters pass and 36 fail.
                    NEFTAccNoHasError = false;
                    NEFTAccNoHasError = true;
                    NEFTAccNoHasErrorText = "Account number cannot be more than 35 digits";

                    return;
                }
                else if (!System.Text.RegularExpressions.Regex.IsMatch(NEFTAccountNumber.Trim(), "^[a-zA-Z0-9]+$"))
                {
                    // Repeats the pattern check on the trimmed value, with a different message.
                    NEFTAccNoHasError = false;
                    NEFTAccNoHasError = true;
                    NEFTAccNoHasErrorText = "Please enter valid beneficiary account number";

                    return;
                }
                else if (NEFTAccountNumber.StartsWith("UBIN0CG"))
                {
                    // Account numbers beginning with this literal prefix are refused. The message
                    // goes on the confirmation field, not the account field.
                    NEFTConfirmAccNoHasError = false;
                    NEFTConfirmAccNoHasError = true;
                    NEFTConfirmAccNoHasErrorText = "Use within Bank Beneficiary to add GARNENO accounts";

                    return;
                }
                else if (NEFTAccountNumber != NEFTConfirmAccountNumber)
                {
                    // This check runs only after the account number itself has passed every check,
                    // so a mismatch is reported on the confirmation field.
                    NEFTConfirmAccNoHasError = false;
                    NEFTConfirmAccNoHasError = true;
                    NEFTConfirmAccNoHasErrorText = "Account number does not match the above accounnt number";

                    return;
                }
                else if (string.IsNullOrEmpty(NEFTIFSCCode))
                {
                    // Catches an empty IFSC before the lookup flag is consulted.
                    NEFTIFSCHasError = false;
                    NEFTIFSCHasError = true;
                    NEFTIFSCHasErrorText = "Please enter the IFSC code";

                    return;
                }
                else if (!ifscvalidate)
                {
                    // A code that is not empty is still refused unless an IFSC or name lookup has
                    // succeeded and set the static flag.
                    NEFTIFSCHasError = false;
                    NEFTIFSCHasError = true;
                    NEFTIFSCHasErrorText = " Please enter valid IFSC code";

                    return;
                }
                else if (!System.Text.RegularExpressions.Regex.IsMatch(NEFTIFSCCode, @"[A-Z|a-z]{4}[0][[A-Z|a-z|0-9]{6}$"))
                {
                    // The pattern is four letters, a literal 0, then six characters from the
                    // class. Only the end is anchored with $, so the check applies to the trailing
                    // part of the input.
                    NEFTIFSCHasError = false;
                    NEFTIFSCHasError = true;
                    NEFTIFSCHasErrorText = " Please enter valid IFSC code";

                    return;
                }
                else if (string.IsNullOrEmpty(NEFTTPIN))
                {
                    // Only emptiness is checked for the TPIN; its length and content go to the
                    // server as a hash.
                    NEFTTPINHasError = false;
                    NEFTTPINHasError = true;
                    NEFTTPINHasErrorText = "Please enter the TPIN";

                    return;
                }
                else if (string.IsNullOrEmpty(NEFTAddress))
                {
                    // Address checks come last, so address errors appear only after every other
                    // field is valid.
                    NEFTAddressHasError = false;
                    NEFTAddressHasError = true;
                    NEFTAddressHasErrorText = "Please enter the address";

                    return;
                }
                else if (!System.Text.RegularExpressions.Regex.IsMatch(NEFTAddress.Trim(), "^[a-zA-Z0-9 ]+$"))
                {
                    // The value is trimmed before matching, so "Flat 4 Main Road " passes, while
                    // "Flat 4, Main Road" fails on the comma.
                    NEFTAddressHasError = false;
                    NEFTAddressHasError = true;
                    NEFTAddressHasErrorText = "Address Should not contain any special character";

                    return;
                }
                else
                {
                    try
                    {
                        // When no name came from lookup or input, the nickname stands in as the
                        // beneficiary name. This value is also what the OTP request and the later
                        // OTP-confirmed add send.
                        if (string.IsNullOrEmpty(NEFTBeneficiaryName))
                        {
                            NEFTBeneficiaryName = NEFTAccBeneNickName;
                        }

                        // The TPIN is hashed before it is placed in the request; the plain value
                        // stays in NEFTTPIN for the second add call.
                        string encryptTPIN = CryptoHelpers.GeneratePasswordHash(NEFTTPIN.ToString());
                        RestClient client = new RestClient();
                        // Type "1" with no otp field. This first call must succeed before an OTP
                        // is requested, and onClickOTPSubmit sends the same fields again with the
                        // OTP.
                        FSwitchAddNeftRtgsPayeeRequest fSwitchAddPayeeRequest = new FSwitchAddNeftRtgsPayeeRequest()
                        {
                            Type = "1",
                            TxnType = "NEFTRTGS",
                            AcNo = NEFTAccountNumber,
                            Ifsc = NEFTIFSCCode,
                            BenefName = NEFTBeneficiaryName,
                            Tpin = encryptTPIN,
                            CustNo = Current.LoginResponse.CustomerNumber,
                            Address = NEFTAddress
                        };
                        UserDialogs.Instance.ShowLoading("", null);
                        fResponse = await client.Invoke<FSwitchAddNeftRtgsPayeeRequest, FResponse>(fSwitchAddPayeeRequest, HeaderGlobal.Headers, "N");

                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    // The server's message is shown as a success popup for two
                                    // seconds and then popped, before the OTP request starts.
                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup(fResponse.Error.Message, 0), true);
                                    await Task.Delay(2000);
                                    await PopupNavigation.Instance.PopAsync(true);
                                    try
                                    {
                                        // This OTP request matches the one onClickResendOTP sends,
                                        // with the beneficiary name as variable1.
                                        FSwitchOTPGenerationRequest fSwitchAddPayeeRequest2 = new FSwitchOTPGenerationRequest()
                                        {
                                            RequestType = "ADDBENEFICIARY",
                                            variable1 = NEFTBeneficiaryName
                                        };
                                        UserDialogs.Instance.ShowLoading("", null);
                                        fResponse = await client.Invoke<FSwitchOTPGenerationRequest, FResponse>(fSwitchAddPayeeRequest2, HeaderGlobal.Headers, "N");

                                        if (fResponse != null)
                                        {
                                            if (fResponse.Error != null)
                                            {
                                                if (fResponse.Error.Code == 0)
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                                    OTPStack = "True";
                                                    BtnEnable = true;
                                                    NEFTBeneficiary = false;
                                                    // The countdown starts without being awaited; this
                                                    // method finishes while OnTimeEvent keeps updating
                                                    // Seconds and BtnEnable.
                                                    OnTimeEvent();

                                                }
                                                else
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    // On an OTP generation failure the submit button is
                                                    // enabled and the server message is shown; the form
                                                    // stays filled.
                                                    OTPSubmitButtonEnable = true;

                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);


                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                OTPSubmitButtonEnable = true;
                                                if (fResponse.Error.Message == "")
                                                {
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                                }
                                                else
                                                {
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                                }

                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            OTPSubmitButtonEnable = true;
                                            if (fResponse.Error.Message == "")
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                            }
                                            else
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                            }

                                        }
                                    }
                                    catch (RestClientException ex)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTPSubmitButtonEnable = true;
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                    catch (Exception ex)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTPSubmitButtonEnable = true;
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                }
                                else
                                {
                                    // When the first add call returns a non-zero code, an alert is
                                    // shown instead of a popup, with the generic text if the
                                    // message is empty.
                                    UserDialogs.Instance.HideLoading();
                                    if (fResponse.Error.Message == "")
                                    {
                                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                                    }
                                    else
                                    {
                                        await AlertService.ShowErrorAlert(fResponse.Error.Message);
                                    }
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                        }
                    }
                    catch (RestClientException ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }

                }
            }
            catch (Exception ex)
            {
                // This outer catch covers exceptions from the validation chain; the inner try
                // handles the network calls.
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
        }

        /// <summary>
        /// Opens the add-beneficiary screen after a session check.
        /// </summary>
        private async void AddPayeeClicked(object obj)
        {
            //ValidateSession
            TSession.sessionTimeOut(AppState.setOlderDate);

            // The timeout check must read the old timestamp before it is overwritten here;
            // reversing the two lines would always measure an idle time of almost zero.
            AppState.setOlderDate = DateTime.Now;

            await NavigationService.PushAsync(new AddBeneNeftRtgsScreen());
        }

        /// <summary>
        /// Looks up the beneficiary name for an account number and IFSC pair and returns it
        /// cleaned, or returns an empty string on any failure. A successful lookup also sets
        /// ifscvalidate, which satisfies the IFSC check in ConfirmAddPayeeClicked.
        /// </summary>
        public async Task<string> BenNameValidateByAccno(string accnumber, string ifsc)
        {
            string BeneficiaryName = "";
            try
            {
                try
                {
                    RestClient client = new RestClient();
                    // The remitter name comes from the login response. SubProductType and
                    // ChannelId are fixed values.
                    FSwitchBeneficiaryLookupRequestNpci fSwitchAddPayeeRequest = new FSwitchBeneficiaryLookupRequestNpci()
                    {
                        RemitterName = AppState.Current.LoginResponse.CustomerName,
                        BenefAccountNo = accnumber,
                        BenefIfsc = ifsc,
                        SubProductType = "IMPS",
                        ChannelId = "MB"
                    };
                    // The shared reply is cleared first so a stale reply from an earlier call is
                    // not read if Invoke fails.
                    fResponse = null;

                    fResponse = await client.Invoke<FSwitchBeneficiaryLookupRequestNpci, FResponse>(fSwitchAddPayeeRequest, HeaderGlobal.Headers, "N");

                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                FSwitchBeneficiaryLookupResponseNpci fSwitchBeneficiaryLookupResponseNpci = JsonConvert.DeserializeObject<FSwitchBeneficiaryLookupResponseNpci>(fResponse.Body);
                                // A successful name lookup marks the IFSC as valid, even though
                                // IFSCUnfocessed was not called.
                                ifscvalidate = true;
                                UserDialogs.Instance.HideLoading();
                                // Each run of characters outside letters, digits and underscore
                                // becomes one space. For example, "A.B  C" becomes "A B C", and
                                // "X&Y" becomes "X Y".
                                BeneficiaryName = Regex.Replace(fSwitchBeneficiaryLookupResponseNpci.beneName, "[^a-zA-Z0-9_]+", " ");
                                if (string.IsNullOrEmpty(BeneficiaryName))
                                {
                                    BeneficiaryName = "";
                                }
                            }
                            else
                            {
                                // On any failure the method returns an empty string so the caller
                                // can tell that no name was found.
                                BeneficiaryName = "";
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);

                            }
                        }
                        else
                        {
                            BeneficiaryName = "";
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);


                        }
                    }
                    else
                    {
                        BeneficiaryName = "";
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);

                    }
                }
                catch (Exception ex)
                {
                    BeneficiaryName = "";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }
            }
            catch (Exception ex)
            {
                BeneficiaryName = "";
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            // The name is returned to the caller; this method does not write it into
            // NEFTBeneficiaryName.
            return BeneficiaryName;
        }

        /// <summary>
        /// Deletes the tapped beneficiary after a confirmation dialog. It sends a Type "3" request
        /// built from the row's account number, name and IFSC.
        /// </summary>
        async void OnClickDeletePayee(object obj)
        {
            //ValidateSession
            TSession.sessionTimeOut(AppState.setOlderDate);

            AppState.setOlderDate = DateTime.Now;

            // If the parameter is not a BeneficiaryList, isPayeePreview is null; the check below
            // tests obj itself.
            var isPayeePreview = obj as BeneficiaryList;
            if (obj == null) return;
            try
            {
                // The dialog helper returns true only for "Ok"; "Cancel" ends the method before
                // any request is sent.
                bool Isok = await AlertService.ShowLogout(AppState.BankName, "Are you sure? Do you want to delete this beneficiary?", "Ok", "Cancel");
                if (!Isok) return;
                RestClient client = new RestClient();
                // Type "3" with the row's values; a delete sends no TPIN, address or OTP.
                FSwitchAddNeftRtgsPayeeRequest fSwitchAddPayeeRequest1 = new FSwitchAddNeftRtgsPayeeRequest()
                {
                    Type = "3",
                    TxnType = "NEFTRTGS",
                    AcNo = isPayeePreview.accountNumber,
                    BenefName = isPayeePreview.payeeName,
                    CustNo = Current.LoginResponse.CustomerNumber,
                    Ifsc = isPayeePreview.ifscCode
                };
                fResponse = null;
                UserDialogs.Instance.ShowLoading("", null);
                fResponse = await client.Invoke<FSwitchAddNeftRtgsPayeeRequest, FResponse>(fSwitchAddPayeeRequest1, HeaderGlobal.Headers, "N");

                if (fResponse != null)
                {
                    // The two checks are combined, so both a missing Error object and a non-zero
                    // code show the server message popup.
                    if (fResponse.Error != null && fResponse.Error.Code == 0)
                    {
                        response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                        if (response.resultCode == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            // Success only shows a popup; this method does not change PayeeList.
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup("Payee deleted successfully", 1), true);
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(string.IsNullOrEmpty(response.Message) ? AppState.Something_Went_Wrong : response.Message, 1), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 1), true);
                    }
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 1), true);

                }
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }
        }

        /// <summary>
        /// Validates an IFSC and returns the bank name, or an empty string on failure. It updates
        /// the BankName binding and the static ifscvalidate flag as side effects.
        /// </summary>
        public async Task<string> IFSCUnfocessed(string ifsc)
        {
            try
            {
                try
                {
                    RestClient client = new RestClient();
                    FSwitchIFSCCodeValidationRequest fSwitchAddPayeeRequest = new FSwitchIFSCCodeValidationRequest()
                    {
                        IfscCode = ifsc
                    };
                    fResponse = null;

                    fResponse = await client.Invoke<FSwitchIFSCCodeValidationRequest, FResponse>(fSwitchAddPayeeRequest, HeaderGlobal.Headers, "N");

                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                ifscresponse = JsonConvert.DeserializeObject<FSwitchIFSCCodeValidationResponse>(fResponse.Body);
                                // The flag is set only on success; a failed lookup leaves it as it
                                // was.
                                ifscvalidate = true;
                                UserDialogs.Instance.HideLoading();
                                // BankName is set from the reply, and the same value is returned
                                // at the end.
                                BankName = ifscresponse.BankName;
                            }
                            else
                            {
                                // Any failure path resets BankName to an empty string so no stale
                                // bank name stays on screen.
                                BankName = "";
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);

                            }
                        }
                        else
                        {
                            BankName = "";
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);


                        }
                    }
                    else
                    {
                        BankName = "";
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                    }
                }
                catch (Exception ex)
                {
                    BankName = "";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }
            }
            catch (Exception ex)
            {
                BankName = "";
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            // The method returns the property's current value, so callers and bindings see the
            // same bank name.
            return BankName;
        }
        /// <summary>
        /// Runs a countdown of about 100 seconds after an OTP is sent. It disables the resend
        /// button while the count runs and restores it when the count reaches zero.
        /// </summary>
        private async void OnTimeEvent()
        {
            // The loop makes 100 passes (i from 0 to 99), and sec-- gives 99, 98, … 0, so the last
            // pass reads 0.
            int sec = 99;
            for (int i = 0; i <= 99; i++)
            {
                // Each pass waits one second first, so "Resend OTP in 99 Sec." appears about one
                // second after the call.
                await Task.Delay(1000);
                var seconds = sec--;
                Seconds = "Resend OTP in " + seconds + " Sec.";
                // The button is disabled again on every tick, so only the final pass leaves it
                // enabled.
                BtnEnable = false;
                // On the 100th pass, seconds is 0: the label goes back to "Resend OTP" and
                // resending is allowed again.
                if (seconds == 0)
                {
                    Seconds = "Resend OTP";
                    BtnEnable = true;
                }
            }
        }
    }
}
