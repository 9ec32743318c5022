/*
 * Drives a screen for switching a card's ATM, e-commerce and POS channels between active and
 * inactive behind a one-time-password check. The constructor stores the card record, starts an
 * unawaited request for the card's maximum limits, and fills the bound display fields from the
 * record's status strings. Toggle commands update the display fields, the matching "0"/"1" status
 * value and the shared block/unblock `status` string. The status-change command packs one
 * channel's change into `updatedcarddata` and requests an OTP. The OTP-submit command validates
 * the code and then sends that stored data as the card update. The update therefore depends on the
 * status-change command having run first in the same screen session.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using OblaVo.Globals;
using OblaVo.Popup;
using OblaVo.ViewModels;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.ViewModels
{
    internal class CardActiveInactiveViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the response of whichever server call ran last. Every request method sets it to
        /// null, reassigns it and then reads it, so results from one call are never reused by
        /// another.
        /// </summary>
        private FResponse fresponse;
        /// <summary>
        /// Result parsed from the response body of the OTP-generation and card-update calls. A zero
        /// `resultCode` is treated as success, and any other value as failure.
        /// </summary>
        ResponseStatus ResponseStatusresponse;
        /// <summary>
        /// Card record passed to the constructor. It supplies card, account, enrollment and limit
        /// data for every request, and its status strings feed `BindCardDetail`.
        /// </summary>
        public CardDetailListModel cardresponse;
        private string _accountno = "";
        private string _datehaserrortext = "";
        private string _cardno = "";
        private string _atmstatus = "";
        /// <summary>
        /// Backs `CardActInactBtnEnabled`. The request methods clear it while a call is in flight
        /// and set it again afterwards.
        /// </summary>
        public bool _cardactinactbtnenabled = true;
        private string _ecomercestatus = "";
        private string _cvvhaserrortext = "";
        private string _posstatus = "";
        private string _contactlessstatus = "";
        private bool _atmvalue;
        private bool _ecomvalue;
        private bool _posvalue;
        private bool contactlessvalue;
        private string _expirydate = "";
        private bool _otphaserror;
        private bool _cvvhaserror;
        private bool _datehaserror;
        private string _cvvcode = "";
        private string _otpdiv = "";
        private string _cardetaildiv = "";
        private string _otpcode = "";
        /// <summary>
        /// Initial countdown text, shown until `OnTimeEvent` first overwrites it.
        /// </summary>
        private string _seconds = "Resend OTP in 180 Sec";
        private bool _resendOtp = true;
        private bool _btnenable = true;
        private bool _AtmIsEnaled = false;
        private bool _ecomIsEnaled = false;
        private bool _PosIsEnaled = false;
        /// <summary>
        /// Maximum limits filled by `ValidateAllCardLimit` from the server. They stay empty if that
        /// call fails or has not yet finished when the user submits a status change, and that value
        /// is then sent as `MaxLimit`.
        /// </summary>
        public string MaxATMLimit = "";
        public string MaxECOMLimit = "";
        public string MaxPOSLimit = "";
        /// <summary>
        /// Set to "block" or "unblock" by whichever toggle handler ran last, whatever the channel.
        /// For example, switching ATM off and then POS on leaves "unblock". It is sent with the
        /// OTP-generation request.
        /// </summary>
        public string status = "";
        /// <summary>
        /// Accumulates the pending change. `OnClickCardStatus` fills it and `OnClickOTPSubmit`
        /// copies it into the update request, so the two commands must run in that order. Fields
        /// set for one channel stay on this instance across later submissions.
        /// </summary>
        public UpdatedCardDetailModel updatedcarddata = new UpdatedCardDetailModel();
        private string _Atmcolorstatus = "";
        private string _EcomercecolorStatus = "";
        private string _poscolorStatus = "";
        /// <summary>
        /// Status codes kept per channel: "0" means inactive and "1" means active. After a
        /// successful update they are written back into `cardresponse`.
        /// </summary>
        public string atmstatusvalue { get; set; }
        public string posstatusvalue { get; set; }
        public string ecomstatusvalue { get; set; }
        public string contactlessstatusvalue { get; set; }
        public string AccountNo
        {
            get => _accountno;
            set { SetProperty(ref _accountno, value); }
        }
        public string DateHasErrorText
        {
            get => _datehaserrortext;
            set { SetProperty(ref _datehaserrortext, value); }
        }
        public string CardNo
        {
            get => _cardno;
            set { SetProperty(ref _cardno, value); }
        }

        public string ATMtrxStatus
        {
            get => _atmstatus;
            set { SetProperty(ref _atmstatus, value); }
        }
        public bool CardActInactBtnEnabled
        {
            get => _cardactinactbtnenabled;
            set { SetProperty(ref _cardactinactbtnenabled, value); }
        }

        public string EComercetrxStatus
        {
            get => _ecomercestatus;
            set { SetProperty(ref _ecomercestatus, value); }
        }
        public string CVVHaserrorText
        {
            get => _cvvhaserrortext;
            set { SetProperty(ref _cvvhaserrortext, value); }
        }

        public string POStrxStatus
        {
            get => _posstatus;
            set { SetProperty(ref _posstatus, value); }
        }
        public string ContactlesstrxStatus
        {
            get => _contactlessstatus;
            set { SetProperty(ref _contactlessstatus, value); }
        }

        public bool atmtogglevalue
        {
            get => _atmvalue;
            set { SetProperty(ref _atmvalue, value); }
        }

        public bool ecomtogglevalue
        {
            get => _ecomvalue;
            set { SetProperty(ref _ecomvalue, value); }
        }
        public bool postogglevalue
        {
            get => _posvalue;
            set { SetProperty(ref _posvalue, value); }
        }
        public bool contactlesstogglevalue
        {
            get => contactlessvalue;
            set { SetProperty(ref contactlessvalue, value); }
        }

        public string ExpiryDate
        {
            get => _expirydate;
            set { SetProperty(ref _expirydate, value); }
        }
        public string CVVEntry
        {
            get => _cvvcode;
            set { SetProperty(ref _cvvcode, value); }
        }

        /// <summary>
        /// The code switches this and `Carddetailvisiblevalue` between the strings "true" and
        /// "false" to swap between the OTP entry step and the card detail step.
        /// </summary>
        public string Otpvisiblevalue
        {
            get => _otpdiv;
            set { SetProperty(ref _otpdiv, value); }
        }
        public string Carddetailvisiblevalue
        {
            get => _cardetaildiv;
            set { SetProperty(ref _cardetaildiv, value); }
        }
        public bool OTPHasError
        {
            get => _otphaserror;
            set { SetProperty(ref _otphaserror, value); }
        }
        public string OTPEntered
        {
            get => _otpcode;
            set { SetProperty(ref _otpcode, value); }
        }
        public bool CVVHaserror
        {
            get => _cvvhaserror;
            set { SetProperty(ref _cvvhaserror, value); }
        }

        public bool DateHasError
        {
            get => _datehaserror;
            set { SetProperty(ref _datehaserror, value); }
        }

        /// <summary>
        /// Countdown text updated once per second by `OnTimeEvent`.
        /// </summary>
        public string Seconds
        {
            get => _seconds;
            set { SetProperty(ref _seconds, value); }
        }

        public bool ResendOtp
        {
            get => _resendOtp;
            set { SetProperty(ref _resendOtp, value); }
        }

        /// <summary>
        /// Cleared during the OTP countdown and set again when the countdown reaches zero.
        /// </summary>
        public bool BtnEnable
        {
            get => _btnenable;
            set { SetProperty(ref _btnenable, value); }
        }

        /// <summary>
        /// Bound commands created in the constructor; each one runs an `async void` handler, so
        /// exceptions must be caught inside the handler.
        /// </summary>
        public Command CardStatusOnClick { get; }

        public Command AtmToggle { get; }
        public Command PosToggle { get; }
        public Command EcomToggle { get; }
        public Command CotactlessToggle { get; }
        public string ATMColorStatus
        {
            get => _Atmcolorstatus;
            set { SetProperty(ref _Atmcolorstatus, value); }
        }

        public string EComerceColorStatus
        {
            get => _EcomercecolorStatus;
            set { SetProperty(ref _EcomercecolorStatus, value); }
        }
        public string POSColorStatus
        {
            get => _poscolorStatus;
            set { SetProperty(ref _poscolorStatus, value); }
        }
        public bool AtmIsEnaled
        {
            get => _AtmIsEnaled;
            set { SetProperty(ref _AtmIsEnaled, value); }
        }
        public bool ecomIsEnaled
        {
            get => _ecomIsEnaled;
            set { SetProperty(ref _ecomIsEnaled, value); }
        }
        public bool PosIsEnaled
        {
            get => _PosIsEnaled;
            set { SetProperty(ref _PosIsEnaled, value); }
        }
        public Command OnOTPSubmit { get; }
        /// <summary>
        /// Takes the card record whose status and limits are shown and changed.
        /// </summary>
        public CardActiveInactiveViewModel(CardDetailListModel detailsListModel)
        {
            // Must be assigned first, because both calls below read `cardresponse`.
            cardresponse = detailsListModel;
            // Not awaited, because the method is `async void`. Binding and command setup continue
            // while the limit request is still in flight.
            ValidateAllCardLimit(cardresponse.CardNo, cardresponse.AccountNo, cardresponse.EnrollmentId);
            // Starts on the card detail step with the OTP step hidden.
            Otpvisiblevalue = "false";
            BindCardDetail();
            CardStatusOnClick = new Command(OnClickCardStatus);
            AtmToggle = new Command(OnAtmCheckChange);
            EcomToggle = new Command(OnEcomCheckChange);
            PosToggle = new Command(OnPosCheckChange);
            OnOTPSubmit = new Command(OnClickOTPSubmit);
        }

        /// <summary>
        /// Fetches the card's maximum ATM, e-commerce and POS limits and stores them for later
        /// status requests. Every path that shows the loading dialog hides it again before any
        /// popup is pushed. Errors go only to popups; the limit fields are left unchanged.
        /// </summary>
        public async void ValidateAllCardLimit(string cardNo, string Acc,string enid)
        {
            UserDialogs.Instance.ShowLoading();
            try
            {
                // Request built from the card, account and enrollment ids together with the
                // logged-in customer number from global app state.
                var request = new FSwitchOverallCardLimitRequest { cardNumber = cardNo, Enid = enid, CustNo = AppState.Current.LoginResponse.CustomerNumber, accountNumber= Acc, TxnType = "1" };
                fresponse = null;
                fresponse = await new RestClient().Invoke<FSwitchOverallCardLimitRequest, FResponse>(request, HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        // Replaces an empty or null server message with the generic fallback text
                        // before any branch below reads it.
                        fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                        // A response counts as successful only when it carries an error object
                        // whose code equals `Error.NoError`; the body is read only in that case.
                        if (fresponse.Error.Code == (int)Error.NoError)
                        {

                            // The body is a JSON string. A body that deserializes to null takes
                            // the else branch and shows a popup instead of storing limits.
                            var dto = JsonConvert.DeserializeObject<CardLimitDto>(fresponse.Body);
                            if (dto != null)
                            {
                                MaxATMLimit = dto.AtmMaxLimit;
                                MaxECOMLimit = dto.EcomMaxLimit;
                                MaxPOSLimit = dto.POSMaxLimit;
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                if (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, (int)Common.errorType.crash));
                                }

                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message))
                            {
                                await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, (int)Common.errorType.crash));
                            }
                        }
                    }
                    else
                    {
                        // A response with no error object at all is treated as a failure.
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                    }
                }
                else
                {
                    // A null response from the client also ends in a generic popup, here shown as
                    // an info popup rather than an error popup.
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                }
            }
            catch (RestClientException ex)
            {
                ex.ToString();
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
            }
            catch (Exception error)
            {
                var out1 = error;
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
            }
        }
        /// <summary>
        /// Copies card and account numbers to the bound fields. It sets each channel's display
        /// text, toggle state, status code and colour from the record's status string. Matching is
        /// case-insensitive against "ACTIVE" and "INACTIVE" only. Any other value, such as the
        /// "0"/"1" codes written back after an update, leaves that channel's fields as they were.
        /// Contactless status is not bound here.
        /// </summary>
        public void BindCardDetail()
        {
            try
            {
                CardNo = cardresponse.CardNo;
                AccountNo = cardresponse.AccountNo;
                // A null status string throws here. The general catch below turns that into an
                // error popup, and channels later in the method are left unbound.
                if (cardresponse.ATMStatus.ToUpper() == "INACTIVE")
                {
                    ATMtrxStatus = "Inactive";
                    atmtogglevalue = false;
                    atmstatusvalue = "0";
                    // Converts the hex literal through `Color` so the bound value is a normalized
                    // hex string.
                    ATMColorStatus = Color.FromHex("#e81010").ToHex();
                }
                else if (cardresponse.ATMStatus.ToUpper() == "ACTIVE")
                {
                    ATMtrxStatus = "Active";
                    atmtogglevalue = true;
                    atmstatusvalue = "1";
                    ATMColorStatus = Color.FromHex("#53D824").ToHex();
                }
                if (cardresponse.POSStatus.ToUpper() == "INACTIVE")
                {
                    POStrxStatus = "Inactive";
                    postogglevalue = false;
                    posstatusvalue = "0";
                    POSColorStatus = Color.FromHex("#e81010").ToHex();
                }
                else if (cardresponse.POSStatus.ToUpper() == "ACTIVE")
                {
                    POStrxStatus = "Active";
                    postogglevalue = true;
                    posstatusvalue = "1";
                    POSColorStatus = Color.FromHex("#53D824").ToHex();
                }
                if (cardresponse.ECOMStatus.ToUpper() == "INACTIVE")
                {
                    EComercetrxStatus = "Inactive";
                    ecomtogglevalue = false;
                    ecomstatusvalue = "0";
                    EComerceColorStatus = Color.FromHex("#e81010").ToHex();
                }
                else if (cardresponse.ECOMStatus.ToUpper() == "ACTIVE")
                {
                    EComercetrxStatus = "Active";
                    ecomtogglevalue = true;
                    ecomstatusvalue = "1";
                    EComerceColorStatus = Color.FromHex("#53D824").ToHex();
                }
            }
            catch (RestClientException exception)
            {
                var ev1 = exception;
                PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
            }
            catch (Exception e)
            {
                var ev2 = e;
                PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
            }
        }
        /// <summary>
        /// Runs the resend countdown without blocking its caller, because it is `async void`. There
        /// are 100 iterations, each after a one-second delay. `remaining` takes the pre-decrement
        /// value: 99 after the first second, then 98, down to 0 at the hundredth. The button stays
        /// disabled through the countdown, and at 0 the text changes to "Resend OTP" and the button
        /// is enabled. Each call starts an independent loop.
        /// </summary>
        private async void OnTimeEvent()
        {
            int numSeconds = 99;
            for (int i = 0; i <= 99; i++)
            {
                await Task.Delay(1000);// this is to wait for 1 second
                int remaining = numSeconds--;

                Seconds = $"Resend OTP in " + remaining + " Sec"; //bind to UI

                BtnEnable = false;
                if (remaining == 0)
                {
                    Seconds = $"Resend OTP";
                    BtnEnable = true;
                }
            }
        }
        /// <summary>
        /// Sends an OTP request for a pending status change. It also serves as the resend action
        /// once the OTP step is visible.
        /// </summary>
        private async void OnClickCardStatus(object obj)
        {
            // Proceeds only when at least one channel's enabled flag is set.
            if (PosIsEnaled == false && ecomIsEnaled == false && AtmIsEnaled == false)
            {
                await AlertService.ShowDisplayAlert(AppState.BankName, "Please Change Status.", "Ok", " ");
                return;
            }
            // Expiry date and CVV are copied as typed; this method does not validate them.
            updatedcarddata.mobileNumber = HeaderGlobal.Headers.MobileNo;
            updatedcarddata.CardNo = cardresponse.CardNo;
            updatedcarddata.expDt = ExpiryDate;
            updatedcarddata.cOffSet = CVVEntry;
            // The OTP is filled in later by `OnClickOTPSubmit`.
            updatedcarddata.otp = "";
            string strAPplied = "";
            // Only one channel is packed per request, checked in the order ATM, e-commerce, POS.
            // If both ATM and POS are flagged, only the ATM status, current limit and max limit
            // are set. `strAPplied` names the chosen channel for the OTP request.
            if (AtmIsEnaled == true)
            {
                updatedcarddata.atmStatus = ATMtrxStatus;
                updatedcarddata.ATMLimit = cardresponse.ATMLimit;
                updatedcarddata.MaxLimit = MaxATMLimit;
                strAPplied = "ATM Withdrawal transactions";
            }
            else if (ecomIsEnaled == true)
            {
                updatedcarddata.ECOMStatus = EComercetrxStatus;
                updatedcarddata.ECOMLimit = cardresponse.ECOMLimit;
                updatedcarddata.MaxLimit = MaxECOMLimit;
                strAPplied = "E-comm transactions";
            }
            else if (PosIsEnaled == true)
            {
                updatedcarddata.POSStatus = POStrxStatus;
                updatedcarddata.POSLimit = cardresponse.POSLimit;
                updatedcarddata.MaxLimit = MaxPOSLimit;
                strAPplied = "POS transactions";
            }
            else
            {
                strAPplied = " ";
            }
            // Fixed action code and branch and product account data from the card record.
            // `OnClickOTPSubmit` sends these unchanged.
            updatedcarddata.intAction = "s";
            updatedcarddata.LbrCode = cardresponse.LbrCode;
            updatedcarddata.PrdAccountNumber = cardresponse.PrdAccountNumber;
            try
            {
                // Disables the button while the OTP request runs. It is enabled again on every
                // error path and again at the end of the method.
                CardActInactBtnEnabled = false;
                RestClient client = new RestClient();
                // The OTP request carries the block/unblock `status`, the channel description and
                // the card number.
                var request = new FSwitchOTPGenerationRequest { RequestType = "CARDSTATUSPIN", variable1 = status, variable2 = strAPplied, variable3 = updatedcarddata.CardNo };
                fresponse = null;
                UserDialogs.Instance.ShowLoading();
                fresponse = await client.Invoke<FSwitchOTPGenerationRequest, FResponse>(request, HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                        if (fresponse.Error.Code == (int)Error.NoError)
                        {
                            ResponseStatusresponse = null;
                            ResponseStatusresponse = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                            // A non-zero result code only hides the loading dialog; no message is
                            // shown and the step does not change.
                            if (ResponseStatusresponse.resultCode != 0)
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                // If the OTP step is already visible, this call was a resend. The
                                // old entry is cleared and a success popup is shown. Otherwise the
                                // view switches from card details to the OTP step.
                                if (Otpvisiblevalue == "true")
                                {
                                    OTPEntered = "";
                                    await PopupNavigation.Instance.PushAsync(new Popup.SuccessPopup("OTP resend successfully", (int)Common.errorType.error));
                                }
                                else
                                {
                                    CardActInactBtnEnabled = true;
                                    Otpvisiblevalue = "true";
                                    Carddetailvisiblevalue = "false";
                                    OTPEntered = "";
                                }
                                UserDialogs.Instance.HideLoading();
                                // Started without awaiting, so the countdown runs in the
                                // background after the method returns.
                                OnTimeEvent();
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            CardActInactBtnEnabled = true;
                            // The message was normalized above, so an empty message or a server
                            // message both reach a popup or alert.
                            if (fresponse.Error.Message == "")
                            {
                                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, (int)Common.errorType.error));
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        CardActInactBtnEnabled = true;
                        await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    CardActInactBtnEnabled = true;
                    await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                }

            }
            catch (RestClientException error)
            {
                CardActInactBtnEnabled = true;
                UserDialogs.Instance.HideLoading();
                // Bad request, unauthorized and unlisted status codes show the server's message. A
                // server error (500) shows the generic text instead.
                if (error.StatusCode == (int)System.Net.HttpStatusCode.BadRequest)
                {
                    await AlertService.ShowErrorAlert(error.ServerMessage);
                }
                else if (error.StatusCode == (int)System.Net.HttpStatusCode.Unauthorized)
                {
                    await AlertService.ShowErrorAlert(error.ServerMessage);
                }
                else if (error.StatusCode == (int)System.Net.HttpStatusCode.InternalServerError)
                {
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else
                {
                    await AlertService.ShowErrorAlert(error.ServerMessage);
                }
            }
            catch (Exception error)
            {
                UserDialogs.Instance.HideLoading();
                CardActInactBtnEnabled = true;
                await AlertService.ShowErrorAlert(error.Message);
            }
            // Reached after every handled path, so the button is always enabled again when the
            // method finishes.
            CardActInactBtnEnabled = true;
        }
        /// <summary>
        /// Applies the ATM toggle's current value to the bound text, colour, status code and the
        /// shared `status` string. Nothing is sent to the server until the status and OTP commands
        /// run.
        /// </summary>
        private async void OnAtmCheckChange(object obj)
        {

            // The previous activity time is passed to the session check before being overwritten
            // with the current time. Swapping these lines would make the check always see a zero
            // gap.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (atmtogglevalue == false)
            {
                ATMColorStatus = Color.FromHex("#e81010").ToHex();
                ATMtrxStatus = "Inactive";
                status = "block";
                atmstatusvalue = "0";
            }
            else if (atmtogglevalue == true)
            {
                ATMColorStatus = Color.FromHex("#53D824").ToHex();
                ATMtrxStatus = "Active";
                status = "unblock";
                atmstatusvalue = "1";
            }
        }
        /// <summary>
        /// Same pattern as the ATM handler, applied to the e-commerce fields.
        /// </summary>
        private async void OnEcomCheckChange(object obj)
        {

            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (ecomtogglevalue == false)
            {
                EComerceColorStatus = Color.FromHex("#e81010").ToHex();
                EComercetrxStatus = "Inactive";
                status = "block";
                ecomstatusvalue = "0";
            }
            else if (ecomtogglevalue == true)
            {
                EComerceColorStatus = Color.FromHex("#53D824").ToHex();
                EComercetrxStatus = "Active";
                status = "unblock";
                ecomstatusvalue = "1";
            }
        }
        /// <summary>
        /// Same pattern as the ATM handler, applied to the POS fields.
        /// </summary>
        private async void OnPosCheckChange(object obj)
        {

            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            if (postogglevalue == false)
            {
                POSColorStatus = Color.FromHex("#e81010").ToHex();
                POStrxStatus = "Inactive";
                status = "block";
                posstatusvalue = "0";
            }
            else if (postogglevalue == true)
            {
                POSColorStatus = Color.FromHex("#53D824").ToHex();
                POStrxStatus = "Active";
                status = "unblock";
                posstatusvalue = "1";
            }
        }
        /// <summary>
        /// Uses a different code scheme from the other channels: "1" for inactive and "2" for
        /// active. It does not touch the shared `status` string or the session timestamp.
        /// </summary>
        private async void OnContactlessChange(object obj)
        {

            if (contactlesstogglevalue == false)
            {
                ContactlesstrxStatus = "Inactive";
                contactlessstatusvalue = "1";
            }
            else if (contactlesstogglevalue == true)
            {
                ContactlesstrxStatus = "Active";
                contactlessstatusvalue = "2";
            }
        }

        /// <summary>
        /// Second step of a status change. It validates the entered OTP and, only if that succeeds,
        /// sends the change stored in `updatedcarddata` by `OnClickCardStatus`. On success the card
        /// record and display are updated and the OTP step is hidden. Most failure paths clear the
        /// entry and show a popup.
        /// </summary>
        private async void OnClickOTPSubmit(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // An empty entry sets the error flag and stops before any request is made.
            if (OTPEntered == "")
            {
                OTPHasError = true;
                return;
            }
            OTPHasError = false;
            // Stores the OTP so that it is also sent with the update request.
            updatedcarddata.otp = OTPEntered;
            try
            {
                CardActInactBtnEnabled = false;
                RestClient client = new RestClient();
                // Validated under the same request type used when the OTP was generated.
                var request = new FSwitchOTPValidationRequest { OneTimePass = OTPEntered, RequestType = "CARDSTATUSPIN" };
                fresponse = null;
                UserDialogs.Instance.ShowLoading();
                fresponse = await client.Invoke<FSwitchOTPValidationRequest, FResponse>(request, HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                        // The card update is attempted only when OTP validation reports `NoError`.
                        if (fresponse.Error.Code == (int)Error.NoError)
                        {
                            try
                            {
                                CardActInactBtnEnabled = false;
                                // Combines the stored pending change with the enrollment id and
                                // customer number. The card number is trimmed. Contactless limit
                                // and status are fixed values and do not come from the contactless
                                // toggle.
                                var requestupdated = new FSwitchUpdateAllCardDetailsRequest
                                {
                                    CardNo = updatedcarddata.CardNo.Trim(),
                                    ExpDt = updatedcarddata.expDt,
                                    COffSet = updatedcarddata.cOffSet,
                                    OTP = updatedcarddata.otp,
                                    ATMStatus = updatedcarddata.atmStatus,
                                    POSStatus = updatedcarddata.POSStatus,
                                    ECOMStatus = updatedcarddata.ECOMStatus,
                                    ATMLimit = updatedcarddata.ATMLimit,
                                    POSLimit = updatedcarddata.POSLimit,
                                    ECOMLimit = updatedcarddata.ECOMLimit,
                                    IntAction = updatedcarddata.intAction,
                                    LbrCode = updatedcarddata.LbrCode,
                                    MaxLimit = updatedcarddata.MaxLimit,
                                    Enid = cardresponse.EnrollmentId,
                                    PrdAccountNumber = updatedcarddata.PrdAccountNumber,
                                    CustNo = AppState.Current.LoginResponse.CustomerNumber,
                                    ContactlessLimit = "0",
                                    ContactlessStatus="1"

                                };
                                fresponse = null;
                                UserDialogs.Instance.ShowLoading();
                                fresponse = await client.Invoke<FSwitchUpdateAllCardDetailsRequest, FResponse>(requestupdated, HeaderGlobal.Headers, "N");
                                if (fresponse != null)
                                {
                                    if (fresponse.Error != null)
                                    {
                                        if (fresponse.Error.Code == (int)Error.NoError)
                                        {
                                            ResponseStatusresponse = null;
                                            ResponseStatusresponse = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                                            // A non-zero result code means the update was refused.
                                            // `BindCardDetail` re-applies the unchanged card
                                            // record so the display matches the record again. The
                                            // server message is shown, or the fallback text if it
                                            // is empty.
                                            if (ResponseStatusresponse.resultCode != 0)
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                BindCardDetail();
                                                await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(string.IsNullOrEmpty(ResponseStatusresponse.Message) ? AppState.Something_Went_Wrong : ResponseStatusresponse.Message, (int)Common.errorType.crash));
                                            }
                                            else
                                            {
                                                // On success the view returns to the card detail
                                                // step.
                                                CardActInactBtnEnabled = true;
                                                Otpvisiblevalue = "false";
                                                Carddetailvisiblevalue = "true";
                                                // The "0"/"1" codes replace the record's status
                                                // strings. The `BindCardDetail` call then matches
                                                // neither "ACTIVE" nor "INACTIVE", so the display
                                                // keeps the values set by the toggles.
                                                cardresponse.ATMStatus = atmstatusvalue;
                                                cardresponse.POSStatus = posstatusvalue;
                                                cardresponse.ECOMStatus = ecomstatusvalue;
                                                BindCardDetail();
                                                UserDialogs.Instance.HideLoading();
                                                await PopupNavigation.Instance.PushAsync(new Popup.SuccessPopup(ResponseStatusresponse.Message, (int)Common.errorType.information));
                                            }
                                        }
                                        else
                                        {
                                            // The server reported an error for the update. Its
                                            // message is shown if present, and the generic text
                                            // otherwise.
                                            if (string.IsNullOrEmpty(fresponse.Error.Message))
                                            {
                                                CardActInactBtnEnabled = true;
                                                UserDialogs.Instance.HideLoading();
                                                await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                                            }
                                            else
                                            {
                                                CardActInactBtnEnabled = true;
                                                UserDialogs.Instance.HideLoading();
                                                await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, (int)Common.errorType.crash));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(fresponse.Error.Message))
                                        {
                                            CardActInactBtnEnabled = true;
                                            UserDialogs.Instance.HideLoading();
                                            await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                                        }
                                        else
                                        {
                                            CardActInactBtnEnabled = true;
                                            UserDialogs.Instance.HideLoading();
                                            await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, (int)Common.errorType.crash));
                                        }
                                    }
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(fresponse.Error.Message))
                                    {
                                        CardActInactBtnEnabled = true;
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                                    }
                                    else
                                    {
                                        CardActInactBtnEnabled = true;
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, (int)Common.errorType.crash));
                                    }
                                }
                            }
                            catch (RestClientException exception)
                            {
                                var ev4 = exception;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                            }
                            catch (Exception e)
                            {
                                var ev5 = e;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                            }
                        }
                        else
                        {
                            // OTP validation returned an error code, so the entry is cleared and
                            // the generic popup is shown.
                            UserDialogs.Instance.HideLoading();
                            CardActInactBtnEnabled = true;
                            // Replacing the whole string with empty always yields "": for example,
                            // "1234".Replace("1234", "") gives "". The entry is known to be
                            // non-empty at this point.
                            OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                            await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
                        }
                    }
                    else
                    {
                        // Validation response with no error object: the entry is cleared and an
                        // error-type popup is shown.
                        UserDialogs.Instance.HideLoading();
                        CardActInactBtnEnabled = true;
                        OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                        if (fresponse.Error == null || string.IsNullOrEmpty(fresponse.Error.Message))
                        {
                            await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.error));
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(fresponse.Error.Message, (int)Common.errorType.error));
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                    CardActInactBtnEnabled = true;
                    OTPEntered = string.Empty;
                    await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.error));
                }
            }
            catch (RestClientException exception)
            {
                var ev6 = exception;
                UserDialogs.Instance.HideLoading();
                CardActInactBtnEnabled = true;
                OTPEntered = string.Empty;
                await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
            }
            catch (Exception e)
            {
                var ev7 = e;
                UserDialogs.Instance.HideLoading();
                CardActInactBtnEnabled = true;
                OTPEntered = string.Empty;
                await PopupNavigation.Instance.PushAsync(new Popup.ErrorPopup(AppState.Something_Went_Wrong, (int)Common.errorType.crash));
            }
            // Runs after every handled path so the button always ends up enabled.
            CardActInactBtnEnabled = true;
        }
    }
}
