/*
 * Drives a two-stage screen that sets a card's green PIN through RestClient calls. The first
 * command checks the card number, expiry and both PIN fields, then sends an OTPGENERATE request.
 * When that request succeeds it switches Otpvisiblevalue to "true" and starts a resend countdown;
 * either way it then copies the entered values into updatedatmdata. The OTP command sends
 * OTPVALIDATE and, only if that succeeds, GREENPIN with the new PIN, which on success returns the
 * screen to the card stage. Every reply is checked in two layers: FResponse.Error.Code 0 for the
 * call, then resultCode 0 in the ResponseStatus parsed from Body.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo;
using PrineRo.FHttpClient;
using PrineRo.Helpers;
using PrineRo.Popup;
using PrineRo.ViewModels;
using OblaVo.Globals;
using OblaVo.Views.OtherServices.CardController;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    public class SetGreenPinViewModel : BaseViewModel
    {
        /// <summary>
        /// Last raw reply from RestClient.Invoke. Both request methods share it, and each call
        /// overwrites it.
        /// </summary>
        FResponse fresponse;
        /// <summary>
        /// Parsed body of the OTPVALIDATE and GREENPIN replies in OnClickOTPSubmit.
        /// </summary>
        ResponseStatus response;
        /// <summary>
        /// Parsed body of the OTPGENERATE reply in OnClickCardStatusAction.
        /// </summary>
        ResponseStatus ResponseStatusresponse;
        private readonly SetGeenPinScreen screen;
        private string _cardno = "";
        /// <summary>
        /// Unmasked card number. This is the value checked for 16 characters and sent as cardNo in
        /// every request.
        /// </summary>
        public string CardNo1
        {
            get { return _cardno; }
            set { SetProperty(ref _cardno, value); }
        }
        private string _cardno1 = "";
        /// <summary>
        /// Display form produced by MaskAccNo, for example 1234XXXXXXXX3456. No request reads it.
        /// </summary>
        public string CardNo
        {
            get { return _cardno1; }
            set { SetProperty(ref _cardno1, value);
            }
        }
        private string _expirydate = "";
        public string ExpiryDate
        {
            get { return _expirydate; }
            set { SetProperty(ref _expirydate, value); }
        }
        private string _cvvcode = "";
        public string CVVEntry
        {
            get { return _cvvcode; }
            set { SetProperty(ref _cvvcode, value); }
        }
        private string _atmpinentry = "";
        /// <summary>
        /// New PIN. It must be exactly four characters and equal ConfirmAtmPinEntry before an OTP
        /// is requested, and it is the newPin sent in the GREENPIN request.
        /// </summary>
        public string AtmPinEntry
        {
            get { return _atmpinentry; }
            set { SetProperty(ref _atmpinentry, value); }
        }
        private string _ConfirmAtmPinError = "";
        public string ConfirmAtmPinError
        {
            get { return _ConfirmAtmPinError; }
            set { SetProperty(ref _ConfirmAtmPinError, value); }
        }
        private string _AtmPinError = "";
        public string AtmPinError
        {
            get { return _AtmPinError; }
            set { SetProperty(ref _AtmPinError, value); }
        }
        private string _confirmatmpinentry = "";
        public string ConfirmAtmPinEntry
        {
            get { return _confirmatmpinentry; }
            set { SetProperty(ref _confirmatmpinentry, value); }
        }
        private bool _AtmHasError = false;
        public bool AtmHasError
        {
            get { return _AtmHasError; }
            set { SetProperty(ref _AtmHasError, value); }
        }
        private bool _ConfirmAtmHasError = false;
        public bool ConfirmAtmHasError
        {
            get { return _ConfirmAtmHasError; }
            set { SetProperty(ref _ConfirmAtmHasError, value); }
        }
        /// <summary>
        /// Stage marker kept as the text "true" or "false". "true" means an OTP has already been
        /// requested, so another OnClickChangePin counts as a resend.
        /// </summary>
        private string _otpdiv = "";
        public string Otpvisiblevalue
        {
            get { return _otpdiv; }
            set { SetProperty(ref _otpdiv, value); }
        }
        /// <summary>
        /// Starts as empty text, becomes "false" when the OTP stage opens, and becomes "true" after
        /// the PIN change succeeds.
        /// </summary>
        private string _cardstatusvisible = "";
        public string CardStatusvisiblevalue
        {
            get { return _cardstatusvisible; }
            set { SetProperty(ref _cardstatusvisible, value); }
        }
        /// <summary>
        /// Cleared on a resend and on every OTP-stage failure. It needs at least six characters to
        /// be submitted.
        /// </summary>
        private string _otpcode = "";
        public string OTPEntered
        {
            get { return _otpcode; }
            set { SetProperty(ref _otpcode, value); }
        }
        private string oTPErrorText = "";
        public string OTPErrorText
        {
            get { return oTPErrorText; }
            set { SetProperty(ref oTPErrorText, value); }
        }
        private bool _cvvhaserror = false;
        public bool CVVHaserror
        {
            get { return _cvvhaserror; }
            set { SetProperty(ref _cvvhaserror, value); }
        }
        private bool _otphaserror = false;
        public bool OTPHasError
        {
            get { return _otphaserror; }
            set { SetProperty(ref _otphaserror, value); }
        }
        private bool _datehaserror = false;
        public bool DateHasError
        {
            get { return _datehaserror; }
            set { SetProperty(ref _datehaserror, value); }
        }
        private string expiryError;
        public string ExpiryError
        {
            get { return expiryError; }
            set { SetProperty(ref expiryError, value); }
        }
        private string cVVError;

        public string CVVError
        {
            get { return cVVError; }
            set { SetProperty(ref cVVError, value); }
        }
        /// <summary>
        /// Countdown text that OnTimeEvent rewrites once a second.
        /// </summary>
        private string _seconds;

        public string Seconds
        {
            get { return _seconds; }
            set { SetProperty(ref _seconds, value); }
        }
        /// <summary>
        /// False while the resend countdown runs, and true again once it reaches zero.
        /// </summary>
        private bool _btnenable = true;

        public bool BtnEnable
        {
            get { return _btnenable; }
            set { SetProperty(ref _btnenable, value); }
        }

        /// <summary>
        /// Values copied after each OTP request. OTPVALIDATE takes expiryDate and cvv from here,
        /// and GREENPIN takes expiryDate.
        /// </summary>
        public UpdateGreenPin updatedatmdata = new UpdateGreenPin();
        public Command OnClickChangePin { get; }
        public Command OnOTPSubmit { get; }
        public Command OnConfirmChange { get; }
        private bool _CardHasError = false;
        public bool CardHasError
        {
            get { return _CardHasError; }
            set { SetProperty(ref _CardHasError, value); }
        }
        private string _CardErrorText;
        public string CardErrorText
        {
            get { return _CardErrorText; }
            set { SetProperty(ref _CardErrorText, value); }
        }
        /// <summary>
        /// Set only by the first constructor; the second leaves it null.
        /// </summary>
        public CardDetailListModel cardresponse;
        public string cardstatusvalue;

        /// <summary>
        /// Both constructors start in the card stage with the number masked. MaskAccNo throws for a
        /// null number or one shorter than eight characters, so CardNumber needs at least eight.
        /// </summary>
        public SetGreenPinViewModel(CardDetailListModel detailsListModel, string CardNumber)
        {
            cardresponse = detailsListModel;
            Otpvisiblevalue = "false";
            CardNo1 = CardNumber;
            CardNo = MaskAccNo(CardNumber);
            OnClickChangePin = new Command(OnClickCardStatusAction);
            OnOTPSubmit = new Command(OnClickOTPSubmit);
            OnConfirmChange = new Command(OnChangeConfirmATMPassword);


        }
        /// <summary>
        /// Same setup without card details, so cardresponse stays null.
        /// </summary>
        public SetGreenPinViewModel(string CardNumber)
        {
            Otpvisiblevalue = "false";
            CardNo1 = CardNumber;
            CardNo = MaskAccNo(CardNumber);
            OnClickChangePin = new Command(OnClickCardStatusAction);
            OnOTPSubmit = new Command(OnClickOTPSubmit);
            OnConfirmChange = new Command(OnChangeConfirmATMPassword);

        }
        /// <summary>
        /// Keeps the first four and last four characters and fills the middle with X.
        /// "1234567890123456" gives "1234" + eight X + "3456"; an eight-character input gets no X
        /// at all.
        /// </summary>
        public string MaskAccNo(string accNo)
        {
            string str_last4digit = accNo.Substring(accNo.Length - 4, 4);
            string str_first4digit = accNo.Substring(0, 4);
            int remainingChars = accNo.Length - str_first4digit.Length - str_last4digit.Length;
            string str_MiddleMask = new string('X', remainingChars);
            return str_first4digit + str_MiddleMask + str_last4digit;
        }
        /// <summary>
        /// On a mismatch it empties the confirmation field and shows an alert; on a match it does
        /// nothing.
        /// </summary>
        private async void OnChangeConfirmATMPassword(object obj)
        {
            if (AtmPinEntry != ConfirmAtmPinEntry)
            {
                ConfirmAtmPinEntry = "";
                await AlertService.ShowErrorAlert("Password does not match");
            }
        }

        /// <summary>
        /// Only when every check passes does it request an OTP.
        /// </summary>
        private async void OnClickCardStatusAction(object obj)
        {

            // Stores this action's time as the last activity. ShowMMIDViewModel passes the
            // previous value to TSession.sessionTimeOut before refreshing it.
            PrineRo.FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            string currentdate = null;
            try
            {
                var transmonthDebit = Convert.ToInt16(ExpiryDate.Split('/')[1]);

                var transyearDebit = Convert.ToInt16(ExpiryDate.Split('/')[0]);
                currentdate = DateTime.Now.Date.ToString("dd/MM/yy");
                if (DateTime.Now.Date.ToString("dd/MM/yy").Contains("/"))
                {
                    var monthCurrent = Convert.ToInt16(currentdate.Split('/')[2]);
                    var yearCurrent = Convert.ToInt16(currentdate.Split('/')[1]);
                }
                else
                {
                    var monthCurrent = Convert.ToInt16(currentdate.Split('-')[2]);
                    var yearCurrent = Convert.ToInt16(currentdate.Split('-')[1]);
                }
            }
            catch (Exception)
            {

            }

            // The checks run in a fixed order: card number non-empty and exactly 16 characters,
            // expiry present, then each PIN exactly four characters. Only the first failure gets
            // an error per tap. Each flag is set false before true, so the true assignment is a
            // change even if an earlier tap already raised it.
            if (string.IsNullOrEmpty(CardNo1) || CardNo1 == "")
            {
                CardHasError = false;
                CardHasError = true;
                CardErrorText = "Please enter Debit Card Number";
            }
            else if (CardNo1.Length > 16 || CardNo1.Length < 16)
            {
                CardHasError = false;
                CardHasError = true;
                CardErrorText = "Debit Card Number should be 16 digit";
            }
            else if (ExpiryDate == null || ExpiryDate == "")
            {
                DateHasError = false;
                DateHasError = true;
                ExpiryError = "Please enter expiry date";
                return;
            }
            else if (ExpiryDate == null || ExpiryDate == "")
            {
                DateHasError = false;
                DateHasError = true;
                ExpiryError = "Please enter expiry date";
                return;
            }
            else if (string.IsNullOrEmpty(AtmPinEntry) || AtmPinEntry == "")
            {
                AtmHasError = false;
                AtmHasError = true;
                AtmPinError = "Please enter new green pin";
            }
            else if (AtmPinEntry.Length > 4 || AtmPinEntry.Length < 4)
            {
                AtmHasError = false;
                AtmHasError = true;
                AtmPinError = "Green pin should be 4 digit";
            }
            else if (string.IsNullOrEmpty(ConfirmAtmPinEntry) || ConfirmAtmPinEntry == "")
            {
                ConfirmAtmHasError = false;
                ConfirmAtmHasError = true;
                ConfirmAtmPinError = "Please enter confirm green pin";
            }
            else if (ConfirmAtmPinEntry.Length > 4 || ConfirmAtmPinEntry.Length < 4)
            {
                ConfirmAtmHasError = false;
                ConfirmAtmHasError = true;
                ConfirmAtmPinError = "Green pin should be 4 digit";
            }
            else
            {
                // Reached only when both PINs have four characters. A mismatch empties the
                // confirmation and returns before any request is sent.
                if (AtmPinEntry != ConfirmAtmPinEntry)
                {
                    ConfirmAtmPinEntry = "";
                    await AlertService.ShowErrorAlert("New pin and confirm pin mismatch");
                    return;
                }
                try
                {
                    RestClient client = new RestClient();
                    // OTPGENERATE carries card number, expiry and CVV but no PIN; the new PIN
                    // travels only in the later GREENPIN request.
                    FSwitchGreenPinRequest request = new FSwitchGreenPinRequest
                    {

                        RequestType = "OTPGENERATE",

                        cardNo = CardNo1,
                        expiryDt = ExpiryDate,
                        CVV = CVVEntry
                    };
                    // Cleared first so the checks below can only see this call's reply.
                    fresponse = null;
                    // The loading overlay shown here is hidden again on every branch below,
                    // including both catch blocks.
                    UserDialogs.Instance.ShowLoading("", null);
                    fresponse = await client.Invoke<FSwitchGreenPinRequest, FResponse>(request, HeaderGlobal.Headers, "N");
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            // A null or empty error message is replaced with the generic text.
                            fresponse.Error.Message = (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message)) ? PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong : fresponse.Error.Message;
                            // Code 0 means the call itself succeeded. The service's own outcome is
                            // then read from resultCode in the JSON body.
                            if (fresponse.Error.Code == 0)
                            {
                                ResponseStatusresponse = null;
                                ResponseStatusresponse = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                                if (ResponseStatusresponse.resultCode == 0)
                                {
                                    // Already in the OTP stage means this is a resend: only the
                                    // OTP field is cleared and a confirmation popup is shown.
                                    // Otherwise the screen moves from the card stage to the OTP
                                    // stage.
                                    if (Otpvisiblevalue == "true")
                                    {
                                        OTPEntered = "";
                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup("OTP resend successfully"));
                                    }
                                    else
                                    {
                                        Otpvisiblevalue = "true";
                                        CardStatusvisiblevalue = "false";
                                        OTPEntered = "";
                                    }
                                    UserDialogs.Instance.HideLoading();
                                    // Not awaited, so the countdown keeps running while this
                                    // method goes on to store the entered values.
                                    OnTimeEvent();
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(ResponseStatusresponse.Message);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                if (fresponse.Error.Message == "")
                                {
                                    await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);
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
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1));
                    }
                }
                catch (RestClientException e)
                {

                    // Both catch blocks react the same way: hide loading and show the generic
                    // error popup.
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1));
                }
                catch (Exception e)
                {

                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1));
                }
                // Runs after the request whatever its outcome. new_pin takes the confirmation,
                // which equals AtmPinEntry at this point.
                updatedatmdata.Card_No = CardNo1;
                updatedatmdata.expiryDate = ExpiryDate;
                updatedatmdata.cvv = CVVEntry;
                updatedatmdata.new_pin = ConfirmAtmPinEntry;
            }
        }
        /// <summary>
        /// Counts down from 99 to 0, one step per second. The loop runs 100 times and the 100th
        /// pass writes 0, so the label and BtnEnable come back after about 100 seconds.
        /// </summary>
        private async void OnTimeEvent()
        {
            int count = 99;
            for (int i = 0; i <= 99; i++)
            {
                // The delay comes first, so "Resend OTP in 99 Sec" appears one second after the
                // call.
                await Task.Delay(1 * 1000);
                // Post-decrement gives output the old count, producing 99, 98, down to 0 over the
                // 100 passes.
                var output = count--;
                Seconds = "Resend OTP in " + output + " Sec";
                BtnEnable = false;
                if (output == 0)
                {
                    Seconds = "Resend OTP";
                    BtnEnable = true;
                }
            }

        }
        /// <summary>
        /// Makes two calls in sequence: OTPVALIDATE and, only if it returns resultCode 0, GREENPIN
        /// with the new PIN. Failure paths clear the OTP field.
        /// </summary>
        private async void OnClickOTPSubmit(object obj)
        {

            // Empty and short OTPs get the same message. Length is the only check, so any text of
            // six or more characters passes.
            if (OTPEntered == "")
            {
                OTPHasError = false;
                OTPHasError = true;
                OTPErrorText = "Please enter valid OTP";
                return;
            }
            else if (OTPEntered.Length < 6)
            {
                OTPHasError = false;
                OTPHasError = true;
                OTPErrorText = "Please enter valid OTP";
                return;
            }
            else
            {

                // Clears an error left over from an earlier attempt once the OTP passes the
                // checks.
                OTPHasError = false;
                try
                {
                    // Expiry and CVV come from the copy made after the OTP request, not from the
                    // live fields.
                    FSwitchGreenPinRequest request = new FSwitchGreenPinRequest
                    {
                        cardNo = CardNo1,
                        expiryDt = updatedatmdata.expiryDate,
                        CVV = updatedatmdata.cvv,
                        OTP = OTPEntered,
                        RequestType = "OTPVALIDATE"
                    };
                    RestClient client = new RestClient();
                    UserDialogs.Instance.ShowLoading("", null);
                    fresponse = await client.Invoke<FSwitchGreenPinRequest, FResponse>(request, HeaderGlobal.Headers, "N");
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                // Loading is hidden before parsing. The GREENPIN branch therefore
                                // shows it again, and the rejection branch further down calls no
                                // HideLoading.
                                UserDialogs.Instance.HideLoading();
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                                // Only resultCode 0 goes on to the PIN change.
                                if (response != null && response.resultCode == 0)
                                {
                                    try
                                    {
                                        // Unlike OTPVALIDATE, CVV and newPin are read from the
                                        // live fields, so whatever they hold at this moment is
                                        // what gets sent.
                                        FSwitchGreenPinRequest requestdata = new FSwitchGreenPinRequest
                                        {
                                            cardNo = CardNo1,
                                            expiryDt = updatedatmdata.expiryDate,
                                            CVV = CVVEntry,
                                            newPin = AtmPinEntry,
                                            RequestType = "GREENPIN"
                                        };
                                        // Reuses the same RestClient and overwrites fresponse with
                                        // the GREENPIN reply.
                                        UserDialogs.Instance.ShowLoading("", null);
                                        fresponse = await client.Invoke<FSwitchGreenPinRequest, FResponse>(requestdata, HeaderGlobal.Headers, "N");
                                        if (fresponse != null)
                                        {
                                            if (fresponse != null)
                                            {
                                                if (fresponse.Error != null)
                                                {
                                                    // A null or empty error message is replaced with the
                                                    // generic text.
                                                    fresponse.Error.Message = (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message)) ? PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong : fresponse.Error.Message;
                                                    if (fresponse.Error.Code == 0)
                                                    {
                                                        response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                                                        if (response.resultCode == 0)
                                                        {
                                                            // Success returns the screen to the card stage and
                                                            // empties both PIN fields; the OTP field keeps its
                                                            // text.
                                                            Otpvisiblevalue = "false";
                                                            CardStatusvisiblevalue = "true";
                                                            AtmPinEntry = "";
                                                            ConfirmAtmPinEntry = "";
                                                            UserDialogs.Instance.HideLoading();
                                                            await AlertService.ShowSuccessAlert(response.Message);
                                                        }
                                                        else
                                                        {
                                                            UserDialogs.Instance.HideLoading();
                                                            // A blank service message falls back to the generic
                                                            // error text.
                                                            if (response.Message == "" || string.IsNullOrEmpty(response.Message))
                                                            {
                                                                await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);
                                                            }
                                                            else
                                                            {
                                                                await AlertService.ShowErrorAlert(response.Message);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                                    }
                                                }
                                                else
                                                {
                                                    // Replacing the whole text with an empty string
                                                    // clears the OTP field so a new code must be typed.
                                                    OTPEntered = OTPEntered.Replace(OTPEntered, "");
                                                    UserDialogs.Instance.HideLoading();
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));
                                                }
                                            }
                                            else
                                            {
                                                OTPEntered = OTPEntered.Replace(OTPEntered, "");
                                                UserDialogs.Instance.HideLoading();
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));
                                            }
                                        }
                                        else
                                        {
                                            OTPEntered = OTPEntered.Replace(OTPEntered, "");
                                            UserDialogs.Instance.HideLoading();
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 1));
                                        }
                                    }
                                    catch (RestClientException e)
                                    {
                                        OTPEntered = OTPEntered.Replace(OTPEntered, "");
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1));
                                    }
                                    catch (Exception e)
                                    {
                                        OTPEntered = OTPEntered.Replace(OTPEntered, "");
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1));
                                    }
                                }
                                else
                                {
                                    // Loading was already hidden when the OTPVALIDATE reply
                                    // arrived, so none is hidden here.
                                    OTPEntered = OTPEntered.Replace(OTPEntered, "");
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Message, 0));
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 0));
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTPEntered = OTPEntered.Replace(OTPEntered, "");
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 0));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPEntered = OTPEntered.Replace(OTPEntered, "");
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 0));
                    }
                }
                catch (RestClientException e)
                {
                    // Exceptions from the OTPVALIDATE call end here; GREENPIN exceptions are
                    // caught by the inner handlers.
                    UserDialogs.Instance.HideLoading();
                    OTPEntered = OTPEntered.Replace(OTPEntered, "");

                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0));
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    OTPEntered = OTPEntered.Replace(OTPEntered, "");
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0));
                }

            }
        }
    }
    /// <summary>
    /// Plain holder for values copied after an OTP request. The view model keeps one instance in
    /// updatedatmdata.
    /// </summary>
    public class UpdateGreenPin
    {
        public string Sr { get; set; }
        public string Card_No { get; set; }
        public string new_pin { get; set; }
        public string cvv { get; set; }
        public string expiryDate { get; set; }
    }
}
