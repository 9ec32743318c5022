/*
 * Runs a screen where a customer proves ownership of an account, by debit card number plus expiry
 * date or by a branch token, and then enters a six-digit OTP to reset a PIN or to register the
 * device. Each proof handler checks its input locally and calls the server through RestClient with
 * HeaderGlobal.Headers. On success it copies the returned customer records into the static
 * custdetails list and flips the bound stack properties to show the OTP panel, which starts a
 * 60-second resend countdown. The OTP submit handlers send custdetails back with the typed OTP
 * and, on success, replace the app's main page with ChangePinScreen in MPin mode, so a proof
 * handler has to succeed before a submit is meaningful. The forgotten-PIN path uses
 * FORGOTPASSREGISTER request types and the registration path uses MBREGISTER; otherwise the two
 * families mirror each other step for step.
 */
using Acr.UserDialogs;

using ElveTro.Models;


using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Popup;
using PrineRo.Views;

using OblaVo.Popup;
using OblaVo.Views.OtherServices.Help;

using Newtonsoft.Json;

using Plugin.SimpleAudioPlayer;

using Rg.Plugins.Popup.Services;

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Xamarin.Forms;

using static ElveTro.Models.GetAccountDetailsRequest;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// Each bindable property below is a private backing field plus a setter that goes through
    /// SetProperty, so the view refreshes whenever a handler assigns the property instead of the
    /// field.
    /// </summary>
    class ForgetPinViewModel : BaseViewModel
    {
        /// <summary>
        /// Static, so one list is shared by every instance of this view model and outlives the
        /// screen. Each proof handler clears it and refills it from the server's CustomerDetails.
        /// Both OTP submit handlers then send it as CustAccountDetails, so it must be filled by a
        /// successful proof call before an OTP is submitted.
        /// </summary>
        public static List<CustomerDetails> custdetails = new List<CustomerDetails>();
        /// <summary>
        /// Holds the CustName of the last record copied in a proof loop. For example, if the server
        /// returns two records named A then B, it ends as B. The OTP submit handlers store it in
        /// SecureStorage under "UserName".
        /// </summary>
        public string custName;
        /// <summary>
        /// Assigned only in OnForgetMpinClicked, when the account-details call returns code 0 with
        /// a message other than "Success". Its CustomerNumber then overwrites the typed CustNo
        /// before the card validation request is built.
        /// </summary>
        FSwitchLoginValidationsResponse custUpdateResponse;

        /// <summary>
        /// The constructor points each assigned command at one handler below. ForgetMpinCommand and
        /// OnlineRegCommand use parameterless handlers; the others take the command parameter but
        /// do not read it.
        /// </summary>
        public Command ForgetMpinCommand { get; set; }
        public Command OnlineRegTokenCommand { get; set; }
        public Command ForgotpinBrackTokenCommand { get; set; }
        public Command OptionChangeCommand { get; set; }
        public Command ResendOTPCommand { get; set; }
        public Command OnlineRegResendOTPCommand { get; set; }
        public Command ForgotTokenCommand { get; set; }
        public Command ForgetPinOtpSubmit { get; set; }
        public Command OnlineRegOtpSubmit { get; set; }
        public Command HelpCommand { get; set; }
        public Command OnlineRegCommand { get; set; }
        /// <summary>
        /// Public static flags that this class only ever sets to true, after a successful OTP
        /// submit or a successful resend, for other screens to read.
        /// </summary>
        public static bool Loginforgetpin;
        public static bool LoginforgetTpin;
        /// <summary>
        /// Latest decoded server replies. Every handler overwrites them, so they reflect whichever
        /// call finished last. In the token handlers fResponse is first the branch-validation reply
        /// and then the OTP-generation reply within the same call.
        /// </summary>
        public FSwitchOnlineCardValidationResponse onlinecardresponse;
        public ResponseStatus response;
        public FResponse fResponse;
        public CCCardVerificationResponse cardverificationresponse;
        /// <summary>
        /// The typed card number. The card handlers require exactly 16 characters, no '.', and an
        /// exact match with the cardno given to the constructor.
        /// </summary>
        private string _debitcardno;
        public string DebitCardNo
        {
            get { return _debitcardno; }
            set { SetProperty(ref _debitcardno, value); }
        }
        /// <summary>
        /// The typed customer ID, validated only by OnForgetMpinClicked. That method may overwrite
        /// it with the number the account-details call returns.
        /// </summary>
        private string _CustNo;
        public string CustNo
        {
            get { return _CustNo; }
            set { SetProperty(ref _CustNo, value); }
        }
        /// <summary>
        /// Expected as month and year separated by '/'. For example, "08/27" is parsed in the card
        /// handlers as month 8 and year 27.
        /// </summary>
        private string _expirydate;
        public string ExpiryDate
        {
            get { return _expirydate; }
            set { SetProperty(ref _expirydate, value); }
        }

        public string _olrtext;
        public string olrtext
        {
            get { return _olrtext; }
            set { SetProperty(ref _olrtext, value); }
        }
        public string _olrdestext;
        public string olrdestext
        {
            get { return _olrdestext; }
            set { SetProperty(ref _olrdestext, value); }
        }



        /// <summary>
        /// Starts true and is set to false only in OnForgetMpinClicked, after the account-details
        /// info popup. Nothing in this class sets it back to true. It only decides whether the
        /// loading dialog is shown again before card validation.
        /// </summary>
        bool proceed = true;

        /// <summary>
        /// Enabled state of the resend control. OnTimeEvent sets it false on each countdown tick
        /// and true once the countdown reaches zero.
        /// </summary>
        private bool _btnenable = true;
        public bool BtnEnable
        {
            get { return _btnenable; }
            set { SetProperty(ref _btnenable, value); }
        }
        /// <summary>
        /// Countdown text shown next to the resend control. OnTimeEvent rewrites it once a second.
        /// </summary>
        private string _seconds = "Resend OTP in 60 Sec";
        public string Seconds
        {
            get { return _seconds; }
            set { SetProperty(ref _seconds, value); }
        }

        private bool _resendOtp = true;
        public bool ResendOtp
        {
            get { return _resendOtp; }
            set { SetProperty(ref _resendOtp, value); }
        }

        private string _cvventry;
        public string CVVEntry
        {
            get { return _cvventry; }
            set { SetProperty(ref _cvventry, value); }
        }
        /// <summary>
        /// Set by OnlineRegTokenClicked to a sentence that ends with the mobile number read from
        /// SecureStorage.
        /// </summary>
        private string _otplabel;
        public string otpLabel
        {
            get { return _otplabel; }
            set { SetProperty(ref _otplabel, value); }
        }
        
        /// <summary>
        /// The OTP the user types. Both submit handlers accept only a six-character value without
        /// '.'. The resend handlers clear it to "".
        /// </summary>
        private string _otp;
        public string OTP
        {
            get { return _otp; }
            set { SetProperty(ref _otp, value); }
        }

        /// <summary>
        /// Background image name. It starts as "loginbg.png" and is switched to "otppgbg.jpg" at
        /// the same moment the OTP panel is shown.
        /// </summary>
        private string _olrbgimage = "loginbg.png";
        public string olrbgimage
        {
            get { return _olrbgimage; }
            set { SetProperty(ref _olrbgimage, value); }
        }
        /// <summary>
        /// Each error flag below is paired with a text property. Handlers set the flag false and
        /// then true, so the value changes even when it was already true and a fresh notification
        /// reaches the view.
        /// </summary>
        private bool _debitcardnorrror;
        public bool DebitCardNoError
        {
            get { return _debitcardnorrror; }
            set { SetProperty(ref _debitcardnorrror, value); }
        }
        private bool _custnoerror;
        public bool CustNoError
        {
            get { return _custnoerror; }
            set { SetProperty(ref _custnoerror, value); }
        }

        private string _custnoerrortext;
        public string CustNoErrorText
        {
            get { return _custnoerrortext; }
            set { SetProperty(ref _custnoerrortext, value); }
        }

        private bool _datehaserror;
        public bool DateHasError
        {
            get { return _datehaserror; }
            set { SetProperty(ref _datehaserror, value); }
        }
        /// <summary>
        /// Unlike the bool TokenStack, this is a string holding "True" or "False". It starts as
        /// "True", so the card panel is the one shown first.
        /// </summary>
        private string _cardetaildiv = "True";
        public string CardStack
        {
            get { return _cardetaildiv; }
            set { SetProperty(ref _cardetaildiv, value); }
        }
        private string _datehaserrortext = "";

        /// <summary>
        /// True while the branch-token entry panel is shown. The option handlers keep it opposite
        /// to CardStack.
        /// </summary>
        private bool _TokenStack;
        public bool TokenStack
        {
            get { return _TokenStack; }
            set { SetProperty(ref _TokenStack, value); }
        }
        private bool _cvvhaserror;
        public bool CVVHaserror
        {
            get { return _cvvhaserror; }
            set { SetProperty(ref _cvvhaserror, value); }
        }

        private string _debitcardnoerrortext;
        public string DebitCardNoErrorText
        {
            get { return _debitcardnoerrortext; }
            set { SetProperty(ref _debitcardnoerrortext, value); }
        }

        public string DateHasErrorText
        {
            get { return _datehaserrortext; }
            set { SetProperty(ref _datehaserrortext, value); }
        }


        private bool _TokenError;
        public bool TokenError
        {
            get { return _TokenError; }
            set { SetProperty(ref _TokenError, value); }
        }
        private string _TokenValue;
        public string TokenValue
        {
            get { return _TokenValue; }
            set { SetProperty(ref _TokenValue, value); }
        }
        private string _TokenErrorText = "";
        public string TokenErrorText
        {
            get { return _TokenErrorText; }
            set { SetProperty(ref _TokenErrorText, value); }
        }

        private string _cvvhaserrortext = "";
        public string CVVHaserrorText
        {
            get { return _cvvhaserrortext; }
            set { SetProperty(ref _cvvhaserrortext, value); }
        }

        /// <summary>
        /// Two separate enable flags. The proof handlers drive SubmitButtonEnable and the OTP
        /// handlers drive OTPSubmitButtonEnable, though several failure branches in the proof
        /// handlers re-enable the OTP one.
        /// </summary>
        private bool _submitbuttonenable = true;
        public bool SubmitButtonEnable
        {
            get { return _submitbuttonenable; }
            set { SetProperty(ref _submitbuttonenable, value); }
        }

        private bool _otpsubmitbuttonenable = true;
        public bool OTPSubmitButtonEnable
        {
            get { return _otpsubmitbuttonenable; }
            set { SetProperty(ref _otpsubmitbuttonenable, value); }

        }

        private bool _otperror;
        public bool OtpError
        {
            get { return _otperror; }
            set { SetProperty(ref _otperror, value); }

        }

        /// <summary>
        /// Becomes true when a proof call succeeds, which reveals the OTP entry panel.
        /// </summary>
        private bool _otpdiv;
        public bool OTPStack
        {
            get { return _otpdiv; }
            set { SetProperty(ref _otpdiv, value); }

        }

        private bool _OTPStackToken;
        public bool OTPStackToken
        {
            get { return _OTPStackToken; }
            set { SetProperty(ref _OTPStackToken, value); }

        }

        private string _otperrortext = "";
        public string OtpErrorText
        {
            get { return _otperrortext; }
            set { SetProperty(ref _otperrortext, value); }
        }
        /// <summary>
        /// Card number handed to the constructor. The typed DebitCardNo must equal it exactly,
        /// character for character, or both card handlers stop with "Debit Card not linked to
        /// Customer ID."
        /// </summary>
        string cardno;

        /// <summary>
        /// Compared with "Debit Card" in OptionChangeCommandClicked; any other value, including the
        /// initial one, selects the token panel.
        /// </summary>
        private string _SelectedOption = "";
        public string SelectedOption
        {
            get
            {
                return _SelectedOption;
            }
            set { SetProperty(ref _SelectedOption, value); }
        }

        /// <summary>
        /// Only wires commands and stores cardno. No server call happens until the user triggers a
        /// command.
        /// </summary>
        public ForgetPinViewModel(string cardno)
        {
            ForgetMpinCommand = new Command(OnForgetMpinClicked);
            ResendOTPCommand = new Command(OnResendOTPCommand);
            ForgotTokenCommand = new Command(OnForgotTokenCommand);
            OnlineRegCommand = new Command(OnOnlineRegClicked);
            OnlineRegResendOTPCommand = new Command(OnOnlineRegResendOTPCommand);
            ForgetPinOtpSubmit = new Command(OtpSubmitClicked);
            OnlineRegOtpSubmit = new Command(OnlineRegOtpSubmitClicked);
            HelpCommand = new Command(HelpCommandClicked);
            OnlineRegTokenCommand = new Command(OnlineRegTokenClicked);
            OptionChangeCommand = new Command(OptionChangeCommandClicked);
            this.cardno = cardno;
        }

        /// <summary>
        /// Sends the typed OTP with the MBREGISTER request type and the custdetails filled by
        /// OnOnlineRegClicked or OnlineRegTokenClicked. On success it opens ChangePinScreen.
        /// </summary>
        private async void OnlineRegOtpSubmitClicked(object obj)
        {
            // Stamps AppState.setOlderDate with the current time, as the other entry handlers do,
            // before any validation.
            AppState.setOlderDate = DateTime.Now;
            if (string.IsNullOrEmpty(OTP))
            {
                // The checks run in order and only the first failure is reported. For example,
                // "12345" fails the length check, and "1234.5" has six characters but fails the
                // '.' check.
                OtpError = true;
                OtpErrorText = "Please enter OTP";
            }
            else if (OTP.Length != 6)
            {
                OtpError = true;
                OtpErrorText = "OTP should be 6 digits";
            }
            else if(OTP.Contains("."))
			{
                OtpError = true;
                OtpErrorText = "Invalid OTP";
            }
            else
            {
                // Disabled before the request so a second tap cannot send another submit while
                // this one is awaited. Each outcome below sets it true again.
                OTPSubmitButtonEnable = false;
                try
                {
                    // custdetails goes out as it was left by the last successful proof call, since
                    // this handler does not rebuild it.
                    var fSwitchOnlineMobileRegisterRequest = new FSwitchOnlineMobileRegisterRequest
                    {
                        OTP = OTP,
                        RequestType = "MBREGISTER",
                        CustAccountDetails = custdetails
                    };
                    var client = new RestClient();
                    UserDialogs.Instance.ShowLoading("");
                    // The third argument "N" is passed the same way in every server call in this
                    // class.
                    fResponse = await client.Invoke<FSwitchOnlineMobileRegisterRequest, FResponse>(fSwitchOnlineMobileRegisterRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            // Swaps a null or empty server message for
                            // AppState.Something_Went_Wrong, so the error popup in the
                            // nonzero-code branch below always has text.
                            fResponse.Error.Message = string.IsNullOrEmpty(fResponse.Error.Message) || fResponse.Error.Message == "" ? AppState.Something_Went_Wrong : fResponse.Error.Message;
                            // Code 0 is the success signal. Any other code shows the server
                            // message.
                            if (fResponse.Error.Code == 0)
                            {
                                // The body is a JSON string inside the FResponse envelope and must
                                // be decoded separately.
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                if (response != null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    // The alert is awaited, so the page switch below happens only
                                    // after the user dismisses it.
                                    await AlertService.ShowDisplayAlert("Success", response.Message, "Ok", " ");
                                    Loginforgetpin = true;
                                    LoginforgetTpin = true;
                                    // ChangePinScreen.flag is static and must be set before the
                                    // screen is constructed on the following lines.
                                    ChangePinScreen.flag = "online";
                                    // UserName is written before the next page is built, so
                                    // ChangePinScreen can read it from SecureStorage.
                                    await SecureStorage.SetAsync("UserName", custName);
                                    // Assigning MainPage replaces the whole page stack, so the
                                    // user cannot navigate back to this screen.
                                    App.Current.MainPage = new ChangePinScreen(ChangePinMode.MPin);
                                }
                                else
                                {
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Message), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                OTPSubmitButtonEnable = true;
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTPSubmitButtonEnable = true;
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }

                }
                catch (RestClientException rse)
                {
                    // Any exception, including a RestClientException from the transport, ends with
                    // the generic message and a re-enabled submit button.
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
            }
        }

        /// <summary>
        /// Forgotten-PIN path by branch token. It validates the token with isForgotPassword true,
        /// copies the returned customer records, requests a FORGOTPASSREGISTER OTP on the same
        /// client, and then shows the OTP panel.
        /// </summary>
        private async void OnForgotTokenCommand(object obj)
        {
            // Only emptiness is checked locally; the token's format is left to the server.
            if (string.IsNullOrEmpty(TokenValue))
            {
                TokenError = false;
                TokenError = true;
                TokenErrorText = "Please Enter Branch Token";
            }
            else
            {
                try
                {
                    // Reads values that earlier screens stored. SecureStorage.GetAsync returns
                    // null for a key that was never set, and that null is sent as is.
                    var mobno = await SecureStorage.GetAsync("MobileNumber");
                    var cus = await SecureStorage.GetAsync("CustomerNumber");
                    var fSwitchBranchValidateRequest = new FSwitchBranchValidateRequest
                    {
                        CustNo = cus,
                        MobNo = mobno,
                        BranchToken = TokenValue,
                        isForgotPassword = true
                    };
                    var client = new RestClient();
                    // Shown before the first request and shown again before the OTP request,
                    // because the success branch between them does not hide it.
                    UserDialogs.Instance.ShowLoading("");
                    fResponse = await client.Invoke<FSwitchBranchValidateRequest, FResponse>(fSwitchBranchValidateRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");


                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            fResponse.Error.Message = string.IsNullOrEmpty(fResponse.Error.Message) || fResponse.Error.Message == "" ? AppState.Something_Went_Wrong : fResponse.Error.Message;
                            if (fResponse.Error.Code == 0)
                            {
                                // Cleared first so records from an earlier validation on this or
                                // another instance do not mix with the new ones.
                                custdetails.Clear();
                                // The same body is decoded twice: once as a ResponseStatus and
                                // once as the card-validation shape that carries CustomerDetails
                                // and responseStatus.
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                onlinecardresponse = JsonConvert.DeserializeObject<FSwitchOnlineCardValidationResponse>(fResponse.Body);

                                // Copies each returned record field by field into a new
                                // CustomerDetails, so later edits to the response object do not
                                // change custdetails.
                                foreach (var customerDetails in onlinecardresponse.CustomerDetails)
                                {
                                    custdetails.Add(
                                        new CustomerDetails
                                        {
                                            AccountNo = customerDetails.AccountNo,
                                            BranchCode = customerDetails.BranchCode,
                                            Address1 = customerDetails.Address1,
                                            Address2 = customerDetails.Address2,
                                            Address3 = customerDetails.Address3,
                                            CustNo = customerDetails.CustNo,
                                            CustName = customerDetails.CustName,
                                            PinCode = customerDetails.PinCode,
                                            panNo = customerDetails.panNo,
                                            Email = customerDetails.Email,
                                            State = customerDetails.State,
                                            City = customerDetails.City,
                                            IFSCode = customerDetails.IFSCode,
                                            AccountType = customerDetails.AccountType,
                                            Country = customerDetails.Country,
                                            Mobile = customerDetails.Mobile,
                                            Telephone = customerDetails.Telephone,
                                            primaryYN = customerDetails.primaryYN
                                        }
                                    );
                                    custName = customerDetails.CustName;
                                }

                                // Nested so that an OTP-generation failure is reported here
                                // without reaching the outer catch blocks.
                                try
                                {
                                    var fSwitchOTPGenerationRequest = new FSwitchOTPGenerationRequest
                                    {
                                        RequestType = "FORGOTPASSREGISTER",
                                    };
                                    UserDialogs.Instance.ShowLoading("");
                                    // This assignment overwrites fResponse, so the
                                    // branch-validation reply is gone from that field. Only
                                    // onlinecardresponse keeps its data.
                                    fResponse = await client.Invoke<FSwitchOTPGenerationRequest, FResponse>(fSwitchOTPGenerationRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");


                                    if (fResponse != null)
                                    {
                                        if (fResponse.Error != null)
                                        {
                                            // The nested OTP reply's message is not normalised as
                                            // the outer one was, so any fallback text here comes
                                            // only from the branches below.
                                            if (fResponse.Error.Code == 0)
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                                if (response != null)
                                                {
                                                    // The gate is the result code saved from the
                                                    // branch-token validation in onlinecardresponse; the
                                                    // OTP reply only has to decode to a non-null
                                                    // ResponseStatus.
                                                    if (onlinecardresponse.responseStatus.resultCode == 0)
                                                    {
                                                        SubmitButtonEnable = true;
                                                        UserDialogs.Instance.HideLoading();
                                                        // Hides both entry panels and shows the OTP panel.
                                                        // OnTimeEvent is not awaited, so the countdown keeps
                                                        // running while this handler returns.
                                                        CardStack = "False";
                                                        OTPStack = true;
                                                        TokenStack = false;
                                                        olrbgimage = "otppgbg.jpg";
                                                        OnTimeEvent();
                                                    }
                                                }
                                                else
                                                {
                                                    OTP = "";
                                                    OTPSubmitButtonEnable = true;
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Message), true);
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                OTPSubmitButtonEnable = true;
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            OTPSubmitButtonEnable = true;
                                            if (fResponse.Error.Message == "")
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                            }
                                            else
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTPSubmitButtonEnable = true;
                                        if (fResponse.Error.Message == "")
                                        {
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                        }
                                        else
                                        {
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                                        }
                                    }
                                }
                                catch (RestClientException rse)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }
                                catch (Exception e)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }
                            }
                            else
                            {
                                // A branch-validation failure re-enables the proof button, not the
                                // OTP one, since the OTP panel was never shown.
                                SubmitButtonEnable = true;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                        else
                        {
                            SubmitButtonEnable = true;
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }

                }
                catch (RestClientException rse)
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
            }
        }

        /// <summary>
        /// Any SelectedOption other than the exact, case-sensitive "Debit Card" shows the token
        /// panel.
        /// </summary>
        private void OptionChangeCommandClicked(object obj)
        {
            if (SelectedOption == "Debit Card")
            {
                CardStack = "True";
                TokenStack = false;
            }
            else
            {
                CardStack = "False";
                TokenStack = true;
            }

        }
        /// <summary>
        /// Called with the card option's checked state. Only a true value acts; unchecking leaves
        /// the panels alone, because the other option's true call does the switch.
        /// </summary>
        public async void debitbased_CheckedCommand(bool flag)
        {
            if (flag == true)
            {
                CardStack = "True";
                TokenStack = false;
            }
        }
        /// <summary>
        /// Mirror of debitbased_CheckedCommand: it switches to the token panel only when the token
        /// option becomes checked.
        /// </summary>
        public async void Tokenbased_CheckedCommand(bool flag)
        {
            if (flag == true)
            {
                CardStack = "False";
                TokenStack = true;
            }
        }

        /// <summary>
        /// Registration path by branch token. It follows OnForgotTokenCommand step for step, but it
        /// sends isForgotPassword false, requests an MBREGISTER OTP, sets otpLabel, and stores
        /// UserName during the copy loop.
        /// </summary>
        private async void OnlineRegTokenClicked(object obj)
        {
            if (string.IsNullOrEmpty(TokenValue))
            {
                TokenError = false;
                TokenError = true;
                TokenErrorText = "Please Enter Branch Token";
            }
            else
            {
                try
                {
                    var mobno = await SecureStorage.GetAsync("MobileNumber");
                    var cus = await SecureStorage.GetAsync("CustomerNumber");
                    // Set before any request, so the label already holds the stored mobile number
                    // even if validation then fails.
                    otpLabel = "OTP has been sent to your registered mobile number : " + mobno;

                    // isForgotPassword false marks this validation as registration rather than PIN
                    // recovery.
                    var fSwitchBranchValidateRequest = new FSwitchBranchValidateRequest
                    {
                        CustNo = cus,
                        MobNo = mobno,
                        BranchToken = TokenValue,
                        isForgotPassword = false
                    };
                    var client = new RestClient();
                    UserDialogs.Instance.ShowLoading("");
                    fResponse = await client.Invoke<FSwitchBranchValidateRequest, FResponse>(fSwitchBranchValidateRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");


                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            fResponse.Error.Message = string.IsNullOrEmpty(fResponse.Error.Message) || fResponse.Error.Message == "" ? AppState.Something_Went_Wrong : fResponse.Error.Message;
                            if (fResponse.Error.Code == 0)
                            {
                                custdetails.Clear();
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                onlinecardresponse = JsonConvert.DeserializeObject<FSwitchOnlineCardValidationResponse>(fResponse.Body);

                                foreach (var customerDetails in onlinecardresponse.CustomerDetails)
                                {
                                    custdetails.Add(
                                        new ElveTro.Models.CustomerDetails
                                        {
                                            AccountNo = customerDetails.AccountNo,
                                            BranchCode = customerDetails.BranchCode,
                                            Address1 = customerDetails.Address1,
                                            Address2 = customerDetails.Address2,
                                            Address3 = customerDetails.Address3,
                                            CustNo = customerDetails.CustNo,
                                            CustName = customerDetails.CustName,
                                            PinCode = customerDetails.PinCode,
                                            panNo = customerDetails.panNo,
                                            Email = customerDetails.Email,
                                            State = customerDetails.State,
                                            City = customerDetails.City,
                                            IFSCode = customerDetails.IFSCode,
                                            AccountType = customerDetails.AccountType,
                                            Country = customerDetails.Country,
                                            Mobile = customerDetails.Mobile,
                                            Telephone = customerDetails.Telephone,
                                            primaryYN = customerDetails.primaryYN
                                        }
                                    );
                                    custName = customerDetails.CustName;
                                    // Written once per returned record, so SecureStorage ends up
                                    // holding the last record's name.
                                    await SecureStorage.SetAsync("UserName", custName);
                                }

                                try
                                {
                                    // Must match the MBREGISTER type that
                                    // OnlineRegOtpSubmitClicked later submits with.
                                    var fSwitchOTPGenerationRequest = new FSwitchOTPGenerationRequest
                                    {
                                        RequestType = "MBREGISTER",
                                    };
                                    UserDialogs.Instance.ShowLoading("");
                                    fResponse = await client.Invoke<FSwitchOTPGenerationRequest, FResponse>(fSwitchOTPGenerationRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");


                                    if (fResponse != null)
                                    {
                                        if (fResponse.Error != null)
                                        {
                                            if (fResponse.Error.Code == 0)
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                                if (response != null)
                                                {
                                                    if (onlinecardresponse.responseStatus.resultCode == 0)
                                                    {
                                                        SubmitButtonEnable = true;
                                                        UserDialogs.Instance.HideLoading();
                                                        CardStack = "False";
                                                        OTPStack = true;
                                                        TokenStack = false;
                                                        olrbgimage = "otppgbg.jpg";
                                                        OnTimeEvent();
                                                    }
                                                }
                                                else
                                                {
                                                    OTP = "";
                                                    OTPSubmitButtonEnable = true;
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Message), true);
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                OTPSubmitButtonEnable = true;
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            OTPSubmitButtonEnable = true;
                                            if (fResponse.Error.Message == "")
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                            }
                                            else
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTPSubmitButtonEnable = true;
                                        if (fResponse.Error.Message == "")
                                        {
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                        }
                                        else
                                        {
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                                        }
                                    }
                                }
                                catch (RestClientException rse)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }
                                catch (Exception e)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }

                            }
                            else
                            {
                                SubmitButtonEnable = true;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                        else
                        {
                            SubmitButtonEnable = true;
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }

                }
                catch (RestClientException rse)
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
            }
        }

        /// <summary>
        /// Same sequence as OnForgotTokenCommand, except that branch validation is sent with
        /// isForgotPassword false while the OTP is still requested as FORGOTPASSREGISTER.
        /// </summary>
        private async void ForgotMpinTokenClicked(object obj)
        {
            if (string.IsNullOrEmpty(TokenValue))
            {
                TokenError = false;
                TokenError = true;
                TokenErrorText = "Please Enter Branch Token";
            }
            else
            {
                try
                {
                    var mobno = await SecureStorage.GetAsync("MobileNumber");
                    var cus = await SecureStorage.GetAsync("CustomerNumber");
                    var fSwitchBranchValidateRequest = new FSwitchBranchValidateRequest
                    {
                        CustNo = cus,
                        MobNo = mobno,
                        BranchToken = TokenValue,
                        isForgotPassword = false
                    };
                    var client = new RestClient();
                    UserDialogs.Instance.ShowLoading("");
                    fResponse = await client.Invoke<FSwitchBranchValidateRequest, FResponse>(fSwitchBranchValidateRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");


                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            fResponse.Error.Message = string.IsNullOrEmpty(fResponse.Error.Message) || fResponse.Error.Message == "" ? AppState.Something_Went_Wrong : fResponse.Error.Message;
                            if (fResponse.Error.Code == 0)
                            {
                                custdetails.Clear();
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                onlinecardresponse = JsonConvert.DeserializeObject<FSwitchOnlineCardValidationResponse>(fResponse.Body);

                                foreach (var customerDetails in onlinecardresponse.CustomerDetails)
                                {
                                    custdetails.Add(
                                        new CustomerDetails
                                        {
                                            AccountNo = customerDetails.AccountNo,
                                            BranchCode = customerDetails.BranchCode,
                                            Address1 = customerDetails.Address1,
                                            Address2 = customerDetails.Address2,
                                            Address3 = customerDetails.Address3,
                                            CustNo = customerDetails.CustNo,
                                            CustName = customerDetails.CustName,
                                            PinCode = customerDetails.PinCode,
                                            panNo = customerDetails.panNo,
                                            Email = customerDetails.Email,
                                            State = customerDetails.State,
                                            City = customerDetails.City,
                                            IFSCode = customerDetails.IFSCode,
                                            AccountType = customerDetails.AccountType,
                                            Country = customerDetails.Country,
                                            Mobile = customerDetails.Mobile,
                                            Telephone = customerDetails.Telephone,
                                            primaryYN = customerDetails.primaryYN
                                        }
                                    );
                                    custName = customerDetails.CustName;
                                }

                                try
                                {
                                    var fSwitchOTPGenerationRequest = new FSwitchOTPGenerationRequest
                                    {
                                        RequestType = "FORGOTPASSREGISTER",
                                    };
                                    UserDialogs.Instance.ShowLoading("");
                                    fResponse = await client.Invoke<FSwitchOTPGenerationRequest, FResponse>(fSwitchOTPGenerationRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");


                                    if (fResponse != null)
                                    {
                                        if (fResponse.Error != null)
                                        {
                                            if (fResponse.Error.Code == 0)
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                                if (response != null)
                                                {
                                                    if (onlinecardresponse.responseStatus.resultCode == 0)
                                                    {
                                                        SubmitButtonEnable = true;
                                                        UserDialogs.Instance.HideLoading();
                                                        CardStack = "False";
                                                        OTPStack = true;
                                                        TokenStack = false;
                                                        olrbgimage = "otppgbg.jpg";
                                                        OnTimeEvent();
                                                    }
                                                }
                                                else
                                                {
                                                    OTP = "";
                                                    OTPSubmitButtonEnable = true;
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Message), true);
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                OTPSubmitButtonEnable = true;
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            OTPSubmitButtonEnable = true;
                                            if (fResponse.Error.Message == "")
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                            }
                                            else
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTPSubmitButtonEnable = true;
                                        if (fResponse.Error.Message == "")
                                        {
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                        }
                                        else
                                        {
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                                        }
                                    }
                                }
                                catch (RestClientException rse)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }
                                catch (Exception e)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }

                            }
                            else
                            {
                                SubmitButtonEnable = true;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                        else
                        {
                            SubmitButtonEnable = true;
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }

                }
                catch (RestClientException rse)
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
            }
        }

        /// <summary>
        /// Asks the server for a fresh FORGOTPASSREGISTER OTP. It does not restart OnTimeEvent, so
        /// the countdown text and BtnEnable stay as the first countdown left them.
        /// </summary>
        private async void OnResendOTPCommand(object obj)
        {
            try
            {
                var fSwitchOTPGenerationRequest = new FSwitchOTPGenerationRequest
                {
                    RequestType = "FORGOTPASSREGISTER",
                };
                // A new RestClient per call. No client or state is shared with the earlier proof
                // call other than the fields of this class.
                var client = new RestClient();
                UserDialogs.Instance.ShowLoading("");
                fResponse = await client.Invoke<FSwitchOTPGenerationRequest, FResponse>(fSwitchOTPGenerationRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");


                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                            if (response != null)
                            {
                                // The success path clears the typed OTP so a stale code is not
                                // submitted against the new one.
                                OTPSubmitButtonEnable = true;
                                OTP = "";
                                await PopupNavigation.Instance.PushAsync(new SuccessPopup("OTP sent successfully"), true);
                                Loginforgetpin = true;
                                LoginforgetTpin = true;

                            }
                            else
                            {
                                OTP = "";
                                OTPSubmitButtonEnable = true;
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Message), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTPSubmitButtonEnable = true;
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    if (fResponse.Error.Message == "")
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                    }
                }


            }
            catch (RestClientException rse)
            {
                UserDialogs.Instance.HideLoading();
                OTPSubmitButtonEnable = true;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                OTPSubmitButtonEnable = true;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
            }
        }

        /// <summary>
        /// MBREGISTER twin of OnResendOTPCommand, used on the registration path.
        /// </summary>
        private async void OnOnlineRegResendOTPCommand(object obj)
        {
            try{
                var fSwitchOTPGenerationRequest = new FSwitchOTPGenerationRequest
                {
                    RequestType = "MBREGISTER"
                };
                var client = new RestClient();
                UserDialogs.Instance.ShowLoading("");
                fResponse = await client.Invoke<FSwitchOTPGenerationRequest, FResponse>(fSwitchOTPGenerationRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");


                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                            if (response != null)
                            {
                                OTPSubmitButtonEnable = true;
                                OTP = "";
                                await PopupNavigation.Instance.PushAsync(new SuccessPopup("OTP sent successfully"), true);
                                Loginforgetpin = true;
                                LoginforgetTpin = true;

                            }
                            else
                            {
                                OTP = "";
                                OTPSubmitButtonEnable = true;
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Message), true);
                            }

                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTPSubmitButtonEnable = true;
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    if (fResponse.Error.Message == "")
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                    }
                }


            }
            catch (RestClientException rse)
            {
                UserDialogs.Instance.HideLoading();
                OTPSubmitButtonEnable = true;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                OTPSubmitButtonEnable = true;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
            }
        }

        /// <summary>
        /// Sets HelpScreen.flag before building the screen and wraps it in a NavigationPage as the
        /// new main page, which discards this page's stack.
        /// </summary>
        private async void HelpCommandClicked(object obj)
        {
            AppState.setOlderDate = DateTime.Now;
            HelpScreen.flag = "online";
            App.Current.MainPage = new NavigationPage(new HelpScreen());
        }

        /// <summary>
        /// Forgotten-PIN counterpart of OnlineRegOtpSubmitClicked. It has identical checks and
        /// success steps, but the request type is FORGOTPASSREGISTER.
        /// </summary>
        private async void OtpSubmitClicked(object obj)
        {
            AppState.setOlderDate = DateTime.Now;
            if (string.IsNullOrEmpty(OTP))
            {
                OtpError = true;
                OtpErrorText = "Please enter OTP";
            }
            else if (OTP.Length != 6)
            {
                OtpError = true;
                OtpErrorText = "OTP should be 6 digits";
            }
            else if (OTP.Contains("."))
            {
                OtpError = true;
                OtpErrorText = "Invalid OTP";
            }
            else
            {

                // Kept false while the request is awaited, so repeated taps do not send duplicate
                // submits.
                OTPSubmitButtonEnable = false;
                try
                {
                    // Carries custdetails from the last successful proof call, normally
                    // OnForgetMpinClicked or OnForgotTokenCommand.
                    var fSwitchOnlineMobileRegisterRequest = new FSwitchOnlineMobileRegisterRequest
                    {
                        OTP = OTP,
                        RequestType = "FORGOTPASSREGISTER",
                        CustAccountDetails = custdetails
                    };
                    var client = new RestClient();
                    UserDialogs.Instance.ShowLoading("");
                    fResponse = await client.Invoke<FSwitchOnlineMobileRegisterRequest, FResponse>(fSwitchOnlineMobileRegisterRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            // After this line the message is non-empty whenever Error is present,
                            // so the popup in the nonzero-code branch shows text.
                            fResponse.Error.Message = string.IsNullOrEmpty(fResponse.Error.Message) || fResponse.Error.Message == "" ? AppState.Something_Went_Wrong : fResponse.Error.Message;
                            if (fResponse.Error.Code == 0)
                            {
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                if (response != null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    // Awaited so the user sees the server's success message before
                                    // the page is replaced.
                                    await AlertService.ShowDisplayAlert("Success", response.Message, "Ok", " ");
                                    Loginforgetpin = true;
                                    LoginforgetTpin = true;
                                    // ChangePinScreen.flag is static and is read by the screen
                                    // created two lines below, so it must be set first.
                                    ChangePinScreen.flag = "online";
                                    await SecureStorage.SetAsync("UserName", custName);
                                    App.Current.MainPage = new ChangePinScreen(ChangePinMode.MPin);
                                }
                                else
                                {
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Message), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                OTPSubmitButtonEnable = true;
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTPSubmitButtonEnable = true;
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }

                }
                catch (RestClientException rse)
                {
                    // Transport and other exceptions are handled the same way: generic message,
                    // with the OTP button usable again.
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
            }

        }

        /// <summary>
        /// Forgotten-PIN path by card. It parses the expiry date up front, validates the customer
        /// ID, the card number and the expiry date in a fixed order (first failure wins), then asks
        /// the server for account details and validates the card. On success it shows the OTP
        /// panel.
        /// </summary>
        public async void OnForgetMpinClicked()
        {
            // Stamps AppState.setOlderDate with the current time before anything else.
            AppState.setOlderDate = DateTime.Now;
            // All four parsed values default to 0, so a parse failure below leaves 0 for the later
            // checks to catch.
            int year = 0;
            int CurrentYear = 0;
            int CurrentMonth = 0;
            int month = 0;
            string date = null;

            try
            {
                // For "08/27", Split('/') gives "08" and "27", so year is 27 and month is 8. A
                // null date or one without '/' throws here and skips the rest of this block, which
                // leaves CurrentYear and CurrentMonth at 0 as well.
                year = Convert.ToInt16(ExpiryDate.Split('/')[1]);
                month = Convert.ToInt16(ExpiryDate.Split('/')[0]);
                // In a .NET format string '/' is the culture's date separator, so the text can
                // come out as "15/03/25" or "15-03-25". That is why both separators are handled
                // below.
                date = DateTime.Now.Date.Date.ToString("dd/MM/yy");
                if (DateTime.Now.Date.Date.ToString("dd/MM/yy").Contains("/"))
                {
                    // For "15/03/25", index 2 gives CurrentYear 25 and index 1 gives CurrentMonth
                    // 3, both two-digit values that match the expiry format.
                    CurrentYear = Convert.ToInt16(date.Split('/')[2]);
                    CurrentMonth = Convert.ToInt16(date.Split('/')[1]);
                }
                else
                {
                    CurrentYear = Convert.ToInt16(date.Split('-')[2]);
                    CurrentMonth = Convert.ToInt16(date.Split('-')[1]);
                }
            }
            catch (Exception)
            {
            }
            // Only the first failing check in this chain sets an error, so a user with several
            // mistakes sees them one at a time.
            if (string.IsNullOrEmpty(CustNo))
            {
                CustNoError = false;
                CustNoError = true;
                CustNoErrorText = "Please enter the Customer ID";
            }
            else
            if (CustNo.Contains(".") || CustNo.Contains("/") || CustNo.Contains("#") || CustNo.Contains("*") || CustNo.Contains("@"))
            {
                // Rejects an ID containing any of the characters . / # * @.
                CustNoError = false;
                CustNoError = true;
                CustNoErrorText = "Customer ID does not contain any special characters";
            }
            else if (!Regex.IsMatch(CustNo, @"^[C-C]{1}[0-9]{1,12}$") && !Regex.IsMatch(CustNo, @"^[0-9]{0,12}$"))
            {
                // The ID must match one of two patterns: a capital C followed by 1 to 12 digits,
                // or up to 12 digits alone. "C12345" and "123456" pass; "c12345" and "AB123" land
                // here.
                CustNoError = false;
                CustNoError = true;
                CustNoErrorText = "Please enter valid customer ID";
            }
            else if (Regex.IsMatch(CustNo.Trim(), @"\.\d\d\d"))
            {
                CustNoError = false;
                CustNoError = true;
                CustNoErrorText = "Customer ID should be number only";
            }
            else if (CustNo.Contains(".") || CustNo.Contains(","))
            {
                CustNoError = false;
                CustNoError = true;
                CustNoErrorText = "Customer ID should be number only";
            }
            else if (CustNo.Length < 5 || CustNo.Length > 12)
            {
                // Lengths outside 5 to 12 land here. "1234" is too short, and "C123456789012" (13
                // characters) passes the pattern but is too long.
                CustNoError = false;
                CustNoError = true;
                CustNoErrorText = "Customer ID should not be less than 5 ";

            }
            else if (string.IsNullOrEmpty(DebitCardNo))
            {
                // Card checks start only after the customer ID passes.
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Please enter last 6 digit of your card";

            }
            else if (DebitCardNo.Contains("."))
            {
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Debit card should not contain any special character";
            }
            else if (DebitCardNo.Length != 16)
            {
                // Requires exactly 16 characters. The comparison with cardno below then demands
                // the same 16 characters.
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Please enter  16 digit of your card";

            }
            else if (string.IsNullOrEmpty(cardno))
            {
                // With no card handed to the constructor, no typed number can match, so the inline
                // error is set and a popup is shown as well.
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Debit Card not linked to Customer ID.";
                await PopupNavigation.Instance.PushAsync(new ErrorPopup("Debit Card not linked to Customer ID."), true);
            }
            else if (!(cardno.Equals(DebitCardNo)))
            {
                // string.Equals compares ordinally, so a number typed with spaces or separators
                // never matches, even when the digits agree.
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Debit Card not linked to Customer ID.";
                await PopupNavigation.Instance.PushAsync(new ErrorPopup("Debit Card not linked to Customer ID."), true);
            }
            else if (string.IsNullOrEmpty(ExpiryDate))
            {
                // The expiry checks use year and month parsed before the chain ran. This empty
                // check only picks the message, since an empty date already left both values at 0.
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter the expiry date";
            }
            else if (ExpiryDate.Contains("."))
            {
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Expiry date does not contain any special characters ";
            }
            else if (year < CurrentYear)
            {
                // In March 2025 (CurrentYear 25), "08/24" gives 24 < 25 and lands here.
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if (year == 0)
            {
                // Reached when parsing failed, which left year at 0, or for a literal year such as
                // "08/00".
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if (year.ToString().Length > 2)
            {
                // A four-digit year such as "08/2027" gives 2027, which is not below 25 and not 0,
                // but has four characters, so it lands here.
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if ((year == CurrentYear && month < CurrentMonth) || month > 12)
            {
                // In March 2025, "02/25" lands here because 2 < 3 in the current year, and "13/27"
                // lands here because 13 > 12.
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if (month == 0)
            {
                // Month 0 comes from "00/27" or from a parse that failed after the year was read.
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if (month.ToString().Length > 2)
            {
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else
            {
                // The loading dialog opens before the try block, so every exit path inside has to
                // account for it.
                UserDialogs.Instance.ShowLoading("");
                SubmitButtonEnable = false;
                try
                {
                    // Headers are reloaded before reading them for the two requests below.
                    await OblaVo.Globals.HeaderGlobal.LoadHeader();
                    var mobno = await SecureStorage.GetAsync("MobileNumber");
                    // The first call looks up account details by the stored mobile number and the
                    // typed customer ID.
                    var fSwitchLoginValidationsRequest = new GetAccountDetailsRequest
                    {
                        MobileNumber = mobno,
                        CustNo = CustNo,
                        IsKYC = true,
                        isCorporate = false

                    };
                    var client = new RestClient();
                    var accountDetailsResponse = await client.Invoke<GetAccountDetailsRequest, FResponse>(fSwitchLoginValidationsRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");
                    if (accountDetailsResponse != null)
                    {
                        if (accountDetailsResponse.Error != null)
                        {
                            // Code 0 with any message other than the exact text "Success" means
                            // the server wants the user informed and may supply a corrected
                            // customer number.
                            if (accountDetailsResponse.Error.Code == 0 && accountDetailsResponse.Error.Message != "Success")
                            {
                                try
                                {
                                    custUpdateResponse = JsonConvert.DeserializeObject<FSwitchLoginValidationsResponse>(accountDetailsResponse.Body);
                                    if (custUpdateResponse != null)
                                    {
                                        // The server's customer number replaces the typed one, so
                                        // the card validation below is sent for that number.
                                        CustNo = custUpdateResponse.CustomerNumber;
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new InfoPopup(accountDetailsResponse.Error.Message), true);
                                        // The loading dialog was hidden for the info popup, and
                                        // proceed false keeps it hidden for the card call that
                                        // still follows.
                                        proceed = false;
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A decoding failure here only shows a popup; execution still
                                    // continues to the card validation below.
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }

                            }
                        }
                    }
                    // Always sent after the account-details step, whatever that step returned,
                    // using the possibly replaced CustNo and the typed card number and expiry.
                    var fSwitchOnlineCardValidationRequest = new FSwitchOnlineCardValidationRequest
                    {
                        CardNo = DebitCardNo,
                        ExpiryDt = ExpiryDate,
                        Cvv = "",
                        CustNo = CustNo,
                        RequestType = "FORGOTPASSREGISTER"
                    };

                    // Cleared so a reply from an earlier handler cannot be mistaken for this
                    // call's result.
                    fResponse = null;

                    if (proceed)
                    {
                        UserDialogs.Instance.ShowLoading("");
                    }

                    fResponse = await client.Invoke<FSwitchOnlineCardValidationRequest, FResponse>(fSwitchOnlineCardValidationRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            fResponse.Error.Message = string.IsNullOrEmpty(fResponse.Error.Message) || fResponse.Error.Message == "" ? AppState.Something_Went_Wrong : fResponse.Error.Message;
                            if (fResponse.Error.Code == 0)
                            {
                                // Refilled from this reply, so OtpSubmitClicked later sends
                                // exactly these records.
                                custdetails.Clear();
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                onlinecardresponse = JsonConvert.DeserializeObject<FSwitchOnlineCardValidationResponse>(fResponse.Body);

                                foreach (var customerDetails in onlinecardresponse.CustomerDetails)
                                {
                                    custdetails.Add(
                                        new CustomerDetails
                                        {
                                            AccountNo = customerDetails.AccountNo,
                                            BranchCode = customerDetails.BranchCode,
                                            Address1 = customerDetails.Address1,
                                            Address2 = customerDetails.Address2,
                                            Address3 = customerDetails.Address3,
                                            CustNo = customerDetails.CustNo,
                                            CustName = customerDetails.CustName,
                                            PinCode = customerDetails.PinCode,
                                            panNo = customerDetails.panNo,
                                            Email = customerDetails.Email,
                                            State = customerDetails.State,
                                            City = customerDetails.City,
                                            IFSCode = customerDetails.IFSCode,
                                            AccountType = customerDetails.AccountType,
                                            Country = customerDetails.Country,
                                            Mobile = customerDetails.Mobile,
                                            Telephone = customerDetails.Telephone,
                                            primaryYN = customerDetails.primaryYN
                                        }
                                    );
                                    // After the loop, custName is the last record's name, which
                                    // OtpSubmitClicked stores as UserName.
                                    custName = customerDetails.CustName;
                                }
                                // The server's own result code must be 0 in addition to the
                                // envelope code. A nonzero value shows only the generic message.
                                if (onlinecardresponse.responseStatus.resultCode == 0)
                                {
                                    SubmitButtonEnable = true;
                                    UserDialogs.Instance.HideLoading();
                                    // Switches from the card panel to the OTP panel and starts the
                                    // countdown without awaiting it.
                                    CardStack = "False";
                                    OTPStack = true;
                                    olrbgimage = "otppgbg.jpg";
                                    OnTimeEvent();
                                }
                                else
                                {
                                    // The server's reason is not shown here, only
                                    // AppState.Something_Went_Wrong.
                                    SubmitButtonEnable = true;
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }
                            }
                            else
                            {
                                SubmitButtonEnable = true;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                        else
                        {
                            SubmitButtonEnable = true;
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                    }
                    else
                    {
                        SubmitButtonEnable = true;
                        UserDialogs.Instance.HideLoading();
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }

                }
                catch (RestClientException rce)
                {
                    SubmitButtonEnable = true;
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
                catch (Exception e)
                {
                    SubmitButtonEnable = true;
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }

            }

        }

        /// <summary>
        /// Registration path by card. Its parsing and card and date checks match
        /// OnForgetMpinClicked, but the customer ID is not typed: it comes from SecureStorage, no
        /// account-details call is made, and the request type is MBREGISTER.
        /// </summary>
        public async void OnOnlineRegClicked()
        {
            AppState.setOlderDate = DateTime.Now;
            int year = 0;
            int CurrentYear = 0;
            int CurrentMonth = 0;
            int month = 0;
            string date = null;

            try
            {
                // Uses the same MM/YY parsing as OnForgetMpinClicked. For example, "11/26" gives
                // month 11 and year 26, and any parse failure leaves the values at 0.
                year = Convert.ToInt16(ExpiryDate.Split('/')[1]);
                month = Convert.ToInt16(ExpiryDate.Split('/')[0]);
                date = DateTime.Now.Date.Date.ToString("dd/MM/yy");
                if (DateTime.Now.Date.Date.ToString("dd/MM/yy").Contains("/"))
                {
                    CurrentYear = Convert.ToInt16(date.Split('/')[2]);
                    CurrentMonth = Convert.ToInt16(date.Split('/')[1]);
                }
                else
                {
                    CurrentYear = Convert.ToInt16(date.Split('-')[2]);
                    CurrentMonth = Convert.ToInt16(date.Split('-')[1]);
                }
            }
            catch (Exception)
            {
            }
            // The chain starts with the card number, since this path has no customer ID field.
            if (string.IsNullOrEmpty(DebitCardNo))
            {
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Please enter your card number.";
            }

            else if (DebitCardNo.Contains("."))
            {
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Please enter your card number.";
            }
            else if (DebitCardNo.Length != 16)
            {
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Please enter  16 digit of your card";

            }
            else if (string.IsNullOrEmpty(cardno))
            {
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Debit Card not linked to Customer ID.";
                await PopupNavigation.Instance.PushAsync(new ErrorPopup("Debit Card not linked to Customer ID."), true);
            }
            else if (!(cardno.Equals(DebitCardNo)))
            {
                // Compares ordinally with cardno from the constructor, so the typed number has to
                // match character for character.
                DebitCardNoError = false;
                DebitCardNoError = true;
                DebitCardNoErrorText = "Debit Card not linked to Customer ID.";
                await PopupNavigation.Instance.PushAsync(new ErrorPopup("Debit Card not linked to Customer ID."), true);
            }
            else if (string.IsNullOrEmpty(ExpiryDate))
            {
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter the expiry date";
            }
            else if (ExpiryDate.Contains("."))
            {
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Expiry date does not contain any special characters ";
            }
            else if (year < CurrentYear)
            {
                // Year checks run before month checks. For "05/23" in 2025, the year check fires
                // first.
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if (year == 0)
            {
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if (year.ToString().Length > 2)
            {
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if ((year == CurrentYear && month < CurrentMonth) || month > 12)
            {
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if (month == 0)
            {
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else if (month.ToString().Length > 2)
            {
                DateHasError = false;
                DateHasError = true;
                DateHasErrorText = "Please enter valid date";
            }
            else
            {
                // This path shows the loading dialog only just before the request, not before the
                // try block.
                SubmitButtonEnable = false;
                try
                {
                    // The customer number for this request is read from SecureStorage rather than
                    // taken from user input.
                    var id = await SecureStorage.GetAsync("CustomerNumber");
                    // Headers are refreshed before the request reads HeaderGlobal.Headers.
                    await OblaVo.Globals.HeaderGlobal.LoadHeader();
                    var fSwitchOnlineCardValidationRequest = new FSwitchOnlineCardValidationRequest
                    {
                        CardNo = DebitCardNo,
                        ExpiryDt = ExpiryDate,
                        Cvv = "",
                        RequestType = "MBREGISTER",
                        CustNo = id
                    };
                    var client = new RestClient();
                    fResponse = null;


                    UserDialogs.Instance.ShowLoading("");
                    fResponse = await client.Invoke<FSwitchOnlineCardValidationRequest, FResponse>(fSwitchOnlineCardValidationRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");

                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            fResponse.Error.Message = string.IsNullOrEmpty(fResponse.Error.Message) || fResponse.Error.Message == "" ? AppState.Something_Went_Wrong : fResponse.Error.Message;
                            if (fResponse.Error.Code == 0)
                            {
                                custdetails.Clear();
                                // Both decodes read the same body; onlinecardresponse supplies the
                                // records and the result code checked below.
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                onlinecardresponse = JsonConvert.DeserializeObject<FSwitchOnlineCardValidationResponse>(fResponse.Body);
                                foreach (var custdtls in onlinecardresponse.CustomerDetails)
                                {
                                    custdetails.Add(
                                        new CustomerDetails
                                        {
                                            AccountNo = custdtls.AccountNo,
                                            BranchCode = custdtls.BranchCode,
                                            Address1 = custdtls.Address1,
                                            Address2 = custdtls.Address2,
                                            Address3 = custdtls.Address3,
                                            CustNo = custdtls.CustNo,
                                            CustName = custdtls.CustName,
                                            PinCode = custdtls.PinCode,
                                            panNo = custdtls.panNo,
                                            Email = custdtls.Email,
                                            State = custdtls.State,
                                            City = custdtls.City,
                                            IFSCode = custdtls.IFSCode,
                                            AccountType = custdtls.AccountType,
                                            Country = custdtls.Country,
                                            Mobile = custdtls.Mobile,
                                            Telephone = custdtls.Telephone,
                                            primaryYN = custdtls.primaryYN
                                        }
                                    );
                                    custName = custdtls.CustName;
                                    // Written inside the loop, so after several records UserName
                                    // holds the last one's name.
                                    await SecureStorage.SetAsync("UserName", custName);
                                }
                                // Only a result code of 0 opens the OTP panel. Anything else gets
                                // the generic error, and the card panel stays visible.
                                if (onlinecardresponse.responseStatus.resultCode == 0)
                                {
                                    SubmitButtonEnable = true;
                                    UserDialogs.Instance.HideLoading();
                                    CardStack = "False";
                                    OTPStack = true;
                                    olrbgimage = "otppgbg.jpg";
                                    OnTimeEvent();
                                }
                                else
                                {
                                    SubmitButtonEnable = true;
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                                }
                            }
                            else
                            {
                                SubmitButtonEnable = true;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                        else
                        {
                            SubmitButtonEnable = true;
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                            }
                        }
                    }
                    else
                    {
                        SubmitButtonEnable = true;
                        UserDialogs.Instance.HideLoading();
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message), true);
                        }
                    }
                }
                catch (RestClientException rce)
                {
                    SubmitButtonEnable = true;
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
                catch (Exception e)
                {
                    SubmitButtonEnable = true;
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                }
            }
        }

        /// <summary>
        /// Runs as async void, so callers do not wait for it, and each call starts its own
        /// one-minute loop. It updates Seconds and BtnEnable from whichever thread resumes after
        /// Task.Delay.
        /// </summary>
        private async void OnTimeEvent()
        {
            // The loop runs 60 times (i = 0 to 59), one second apart. The first tick shows 59 and
            // the last shows 0, about 60 seconds after the call.
            var time = 59;
            for (var i = 0; i <= 59; i++)
            {
                await Task.Delay(1000);
                // The value shown is read before the decrement, so the displayed numbers go 59,
                // 58, down to 0.
                var val = time;
                time--;
                Seconds = "Resend OTP in " + val.ToString() + " Sec";
                // Before the first tick BtnEnable keeps its earlier value, true at start, for
                // about one second. From then on it stays false until the final tick.
                BtnEnable = false;
                if (val == 0)
                {
                    // On the tick where the value reaches 0, the text drops the number and the
                    // resend control becomes enabled again.
                    Seconds = "Resend OTP";
                    BtnEnable = true;
                }
            }
        }
    }
}
