/*
 * Drives a screen that switches a card between active and blocked, guarded by a one-time password.
 * The constructor takes the card's detail model, picks the opposite of its current status as the
 * requested change, and fills the bound display properties. The OTP command asks the user to
 * confirm, requests an OTP for the card, shows the OTP entry area and starts a resend countdown.
 * The block command checks the typed OTP locally, validates it with the server, and only when that
 * call succeeds sends the status-change request. On success it writes the new status back into the
 * shared card model and flips the requested change, so the same screen can reverse the action.
 */
using Acr.UserDialogs;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using PrineRo.ViewModels;
using OblaVo.Globals;
using OblaVo.Popup;
using OblaVo.ViewModels;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.ViewModels
{
    /// <summary>
    /// Property bag of card fields; statuses, limits and dates are all strings, and LbrCode is the
    /// only integer.
    /// </summary>
    public class UpdatedCardDetailModel
    {
        public string mobileNumber { get; set; }
        public string CardNo { get; set; }
        public string expDt { get; set; }
        public string cOffSet { get; set; }
        public string otp { get; set; }
        public string atmStatus { get; set; }
        public string POSStatus { get; set; }
        public string ECOMStatus { get; set; }
        public string ATMLimit { get; set; }
        public string MaxLimit { get; set; }
        public string POSLimit { get; set; }
        public string ECOMLimit { get; set; }
        public string intAction { get; set; }
        public int LbrCode { get; set; }
        public string PrdAccountNumber { get; set; }
        public string contactlessLimit { get; set; }
        public string contactlessStatus { get; set; }
    }
    /// <summary>
    /// Bindable state and commands for the block/unblock screen; every public property raises
    /// change notifications through SetProperty from the base view model.
    /// </summary>
    class CardBlockViewModel : OblaVo.ViewModels.BaseViewModel
    {
       
        private string _accountno = "";
          /// <summary>
          /// Parsed body of the OTP generation and status-change replies; it is set to null before
          /// each parse.
          /// </summary>
          ElveTro.Models.ResponseStatus ResponseStatusresponse ;
        public string _requesttypeerrortext = "";
        private string _cardno = "";
        private string _cardstatus = "";
        private string _requesttype = "";

        /// <summary>
        /// Last raw reply, shared by both commands; each method also declares a local of the same
        /// name, so `this.` selects the field.
        /// </summary>
        ElveTro.Models.FResponse fresponse;
        /// <summary>
        /// Parsed body of the OTP validation reply; it must be non-null before the status-change
        /// request is sent.
        /// </summary>
        ElveTro.Models.ResponseStatus response;
        /// <summary>
        /// Card handed in by the caller; after a successful change its CardStatus is overwritten,
        /// so the caller's object sees the new status too.
        /// </summary>
        public CardDetailListModel cardresponse;


        private bool _blockbuttonenable = true;
        /// <summary>
        /// Visibility flags are held as the strings "true" and "false" rather than bools and are
        /// compared as strings below.
        /// </summary>
        private string _otpdiv = "";
        private string _cardstatusvisible = "";
        private bool _btnenable = true;
        private string _otpcode = "";
        private bool _requesttypeerror;
        /// <summary>
        /// Countdown label text shown next to the resend control.
        /// </summary>
        private string _seconds;
        private string oTPErrorText = "";
        private bool _otphaserror;
        /// <summary>
        /// Status code sent to the server; BindCardDetail sets "1" or "2", and the block action
        /// resets it to "1" or "0" just before the request.
        /// </summary>
        public string cardstatusvalue;
        
        public string AccountNo
        {
            get { return _accountno; }
            set { SetProperty(ref _accountno, value); }
        }
        public string RequestTypeerrortext
        {
            get { return _requesttypeerrortext; }
            set { SetProperty(ref _requesttypeerrortext, value); }
        }
       
        public string CardNo1
        {
            get { return _cardno; }
            set { SetProperty(ref _cardno, value); }
        }
        public string CardStatus
        {
            get { return _cardstatus; }
            set { SetProperty(ref _cardstatus, value); }
        }
        /// <summary>
        /// The state the card will move to, always the opposite of the current one: "InActive"
        /// means block and "Active" means unblock.
        /// </summary>
        public string RequesttypeOnChange
        {
            get { return _requesttype; }
            set { SetProperty(ref _requesttype, value); }
        }
        public bool RequestTypeerror
        {
            get => _requesttypeerror;
            set => SetProperty(ref _requesttypeerror, value);
        }
        public bool BlockButtonEnable
        {
            get { return _blockbuttonenable; }
            set { SetProperty(ref _blockbuttonenable, value); }
        }

        public string Otpvisiblevalue
        {
            get { return _otpdiv; }
            set { SetProperty(ref _otpdiv, value); }
        }
        public string CardStatusvisiblevalue
        {
            get { return _cardstatusvisible; }
            set { SetProperty(ref _cardstatusvisible, value); }
        }

        public string Seconds
        {
            get => _seconds;
            set
            {
                SetProperty(ref _seconds, value);
            }
        }
       
        public bool BtnEnable
        {
            get { return _btnenable; }
            set { SetProperty(ref _btnenable, value); }
        }

        public string OTPEntered
        {
            get { return _otpcode; }
            set { SetProperty(ref _otpcode, value); }
        }
        

        public bool OTPHasError
        {
            get => _otphaserror;
            set => SetProperty(ref _otphaserror, value);
        }
        public string OTPErrorText
        {
            get { return oTPErrorText; }
            set { SetProperty(ref oTPErrorText, value); }
        }
        /// <summary>
        /// Bound in the constructor to OnClickCardBlockAction; OnOTPGeneration is bound to
        /// OnClickOTPgeneration.
        /// </summary>
        public Command OnClickBlockCard { get; }
        public Command RequestOnChange { get; }
        public Command OnOTPGeneration { get; }


        public CardBlockViewModel(CardDetailListModel detailsListModel)
        {
            cardresponse = detailsListModel;

            // Case-insensitive match, so "active" or "Active" asks for "InActive"; any other
            // status, such as a blocked one, asks for "Active".
            if (cardresponse.CardStatus.ToUpper() == "ACTIVE")
            {
                RequesttypeOnChange = "InActive";
            }
            else
            {
                RequesttypeOnChange = "Active";
            }

            // Display fields are filled first, then the OTP area is hidden until an OTP has been
            // generated.
            BindCardDetail();
            Otpvisiblevalue = "false";
            OnClickBlockCard = new Command(OnClickCardBlockAction);
            OnOTPGeneration = new Command(OnClickOTPgeneration);
        }

        /// <summary>
        /// Requests an OTP for the pending change; called both for the first request and for a
        /// resend.
        /// </summary>
        private async void OnClickOTPgeneration(object obj)
        {
            bool acceptButton;
            // When the OTP area is already visible this is a resend, so the confirmation dialog is
            // skipped.
            if (this.Otpvisiblevalue == "true")
            {
                acceptButton = true;
            }
            else if (RequesttypeOnChange == "Active")
            {
                acceptButton = await AlertService.ShowLogout("Confirm", "This card is blocked Temporarily, Are you sure you want to Unblock this card?", "Yes", "No");
            }
            else
            {
                 acceptButton = await AlertService.ShowLogout("Confirm", "This card will be blocked temporarily, Are you sure you want to block this card?", "Yes", "No");
            }


            // If the user answers No, nothing is sent and no loading dialog appears.
            if (acceptButton == true)
            {
                try
                {
                    var sInformationMessage="";

                    // The action word ("Unblocking" or "Blocking") travels as variable1 with the
                    // card number as variable2.
                    if (RequesttypeOnChange == "Active") {

                        sInformationMessage = "Unblocking";
                    
                    }
                    else { 
                    sInformationMessage = "Blocking";
                    }


                    var client = new FHttpClient.RestClient();
                    var request = new ElveTro.Models.FSwitchOTPGenerationRequest()
                    {
                        RequestType = "CARDBLOCKPIN",
                        variable1 = sInformationMessage,
                        variable2 = cardresponse.CardNo
                    };
                    // The field is cleared before the call, and the awaited reply is stored back
                    // into it afterwards.
                    this.fresponse = null;

                    // Every branch and catch below calls HideLoading, so the spinner closes on
                    // every path out of the try.
                    UserDialogs.Instance.ShowLoading(String.Empty);
                    var fresponse = await client.Invoke<ElveTro.Models.FSwitchOTPGenerationRequest, ElveTro.Models.FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");
                    this.fresponse = fresponse;
                    {
                        if (this.fresponse is object)
                        {
                            if (this.fresponse.Error is object)
                            {
                                // Empty or null messages are replaced with the generic text, so
                                // the check against "" in the else branch further down finds a
                                // non-empty message.
                                this.fresponse.Error.Message = (this.fresponse.Error.Message == "" || string.IsNullOrEmpty(this.fresponse.Error.Message)) ? PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong : this.fresponse.Error.Message;

                                // Error.Code 0 only means the call went through; the parsed body
                                // must also carry resultCode 0 before the OTP counts as sent.
                                if (this.fresponse.Error.Code == 0)
                                {
                                   
                                    ResponseStatusresponse = null;
                                    ResponseStatusresponse = JsonConvert.DeserializeObject<ElveTro.Models.ResponseStatus>(this.fresponse.Body);
                                    if(ResponseStatusresponse.resultCode==0)


                                    {
                                        // On the first success the OTP area opens and the status
                                        // area hides; on a later success the typed OTP is cleared
                                        // and a resend popup is shown.
                                        if (Otpvisiblevalue == "true")
                                        {
                                            OTPEntered = "";
                                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup("OTP resend successfully", 0), true);
                                        }
                                        else
                                        {
                                            Otpvisiblevalue = "true";
                                            CardStatusvisiblevalue = "false";
                                        }

                                        UserDialogs.Instance.HideLoading();
                                        // Not awaited, so the countdown runs on while this handler
                                        // returns.
                                        OnTimeEvent();
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(ResponseStatusresponse.Message, 1), true);
                                    }
                                   




                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    if (this.fresponse.Error.Message == "")
                                        await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);
                                    else
                                        await AlertService.ShowErrorAlert(this.fresponse.Error.Message);
                                }

                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                        }
                    }
                }
                catch (RestClientException ex1)
                {
                    UserDialogs.Instance.HideLoading();
                    // A 500 shows the generic text; 400, 401 and any other status show the
                    // server's own message.
                    if (ex1.StatusCode == 400)
                        await AlertService.ShowErrorAlert(ex1.ServerMessage);
                    else if (ex1.StatusCode == 401)
                        await AlertService.ShowErrorAlert(ex1.ServerMessage);
                    else if (ex1.StatusCode == 500)
                        await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);
                    else
                        await AlertService.ShowErrorAlert(ex1.ServerMessage);
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(ex.Message);
                }
            }
        }

        /// <summary>
        /// Counts down once per second for 100 ticks: value runs 99, 98, … 0 because of the
        /// post-decrement. The resend button stays disabled until the tick where value is 0, when
        /// the label reads "Resend OTP" and the button is enabled. Each call starts its own loop,
        /// and every running loop writes to the same label.
        /// </summary>
        private async void OnTimeEvent()
        {
            int timeEvent = 99;
            for (int i = 0; i <= 99; i++)
            {
                await System.Threading.Tasks.Task.Delay(1000);
                var value = timeEvent--;
                Seconds = "Resend OTP in " + value + " Sec";
                // Disabled on every tick, so the button can only be re-enabled by the final tick.
                BtnEnable = false;
                if (value == 0)
                {
                    Seconds = "Resend OTP";
                    BtnEnable = true;
                }
            }
        }
        /// <summary>
        /// Copies the card and account numbers into the bound properties and maps the status:
        /// active in any casing gives "Active" and "1", anything else gives "InActive" and "2". A
        /// null CardStatus throws here and is reported through the error popup.
        /// </summary>
        public void BindCardDetail()
        {
            try
            {
                CardNo1 = cardresponse.CardNo;
                AccountNo = cardresponse.AccountNo;
                if (cardresponse.CardStatus.ToUpper() == "ACTIVE")
                { 
                CardStatus = "Active";
                    cardstatusvalue = "1";
                }
                else
                { 
                CardStatus = "InActive";
                    cardstatusvalue = "2";
                }
            }
            catch (RestClientException ex)
            {
                _ = PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
            }
            catch (Exception ex)
            {
                _ = PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
            }
        }
     
        private async void OnClickCardBlockAction(object obj)
        {
            // The previous activity time goes to TSession.sessionTimeOut before the current time
            // is recorded as the new one.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            // An empty OTP or one shorter than 6 characters is rejected without a server call.
            // Setting the flag to false and then true makes the value change even when it was
            // already true.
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
                OTPHasError = false;
            }



            try
            {
                // The OTP is validated under the same request type used when it was generated.
                var ValidateOTP = new ElveTro.Models.FSwitchOTPValidationRequest()
                {
                    RequestType = "CARDBLOCKPIN",
                    OneTimePass = OTPEntered
                };

                var client = new FHttpClient.RestClient();



                UserDialogs.Instance.ShowLoading(String.Empty);
               
                var fresponse = await client.Invoke<ElveTro.Models.FSwitchOTPValidationRequest, ElveTro.Models.FResponse>(ValidateOTP, OblaVo.Globals.HeaderGlobal.Headers, "N");

                this.fresponse = fresponse;
                {
                    if (this.fresponse is object)
                    {
                        if (this.fresponse.Error is object)
                        {
                            if (this.fresponse.Error.Code == 0)
                            {
                                // The loading dialog closes here before the body is parsed; the
                                // status-change branch opens its own.
                                UserDialogs.Instance.HideLoading();
                                response = JsonConvert.DeserializeObject<ElveTro.Models.ResponseStatus>(this.fresponse.Body);
                                if (this.response is object)
                                {
                                    // Requested "InActive" (block) sends "1" and requested
                                    // "Active" (unblock) sends "0"; these differ from the codes
                                    // BindCardDetail assigns.
                                    if (this.RequesttypeOnChange == "InActive")
                                    {
                                        cardstatusvalue = "1";
                                    }
                                    else if (this.RequesttypeOnChange == "Active")
                                    {
                                        cardstatusvalue = "0";
                                    }
                                    try
                                    {
                                        // The block button stays disabled while the request runs;
                                        // every exit from this inner try, catches included,
                                        // enables it again.
                                        BlockButtonEnable = false;
                                        // The card number is trimmed, and the customer number
                                        // comes from the login response held in the app state.
                                        var request = new ElveTro.Models.FSwitchAtmHotMarkingRequest()
                                        {
                                            CardNo = cardresponse.CardNo.Trim(),
                                            Status = cardstatusvalue,
                                            CustNo = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber,
                                            Enid = cardresponse.EnrollmentId
                                        };

                                         this.fresponse = null;

                                        UserDialogs.Instance.ShowLoading(String.Empty);
                                        // The reply goes into the local variable declared for the
                                        // validation call, then into the field.
                                        fresponse = await client.Invoke<ElveTro.Models.FSwitchAtmHotMarkingRequest, ElveTro.Models.FResponse>(request, OblaVo.Globals.HeaderGlobal.Headers, "N");
                                        this.fresponse = fresponse;
                                        {
                                            if (this.fresponse is object)
                                            {
                                                if (this.fresponse.Error is object)
                                                {

                                                    // As in OTP generation, empty messages become the
                                                    // generic text before the branches below use them.
                                                    this.fresponse.Error.Message = (this.fresponse.Error.Message == "" || string.IsNullOrEmpty(this.fresponse.Error.Message)) ? PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong : this.fresponse.Error.Message;

                                                    if (this.fresponse.Error.Code == 0)
                                                    {
                                                        ResponseStatusresponse = null;
                                                        ResponseStatusresponse = JsonConvert.DeserializeObject<ElveTro.Models.ResponseStatus>(this.fresponse.Body);
                                                        if (ResponseStatusresponse.resultCode == 0)
                                                        {
                                                            // Worked case: a card with "ACTIVE" has request
                                                            // "InActive"; after success CardStatus becomes
                                                            // "InActive", BindCardDetail sets CardStatus
                                                            // "InActive" and cardstatusvalue "2", and the
                                                            // request flips to "Active" for an unblock.
                                                            cardresponse.CardStatus = RequesttypeOnChange;
                                                            BindCardDetail();
                                                            RequesttypeOnChange = CardStatus == "Active" ? "InActive" : "Active";

                                                            UserDialogs.Instance.HideLoading();

                                                            // The success popup shows the server's result
                                                            // message.
                                                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup(ResponseStatusresponse.Message, 100), true);
                                                            BlockButtonEnable = true;
                                                        }
                                                        else
                                                        {
                                                            UserDialogs.Instance.HideLoading();
                                                            BlockButtonEnable = true;
                                                            // A non-zero resultCode shows Error.Message, which
                                                            // here holds either the server's error text or the
                                                            // generic text set above.
                                                            await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(this.fresponse.Error.Message, 100), true);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        BlockButtonEnable = true;
                                                        await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(this.fresponse.Error.Message, 100), true);
                                                    }
                                                }
                                                else
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    BlockButtonEnable = true;
                                                    await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                BlockButtonEnable = true;
                                                await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                                            }
                                        }
                                    }
                                    catch (RestClientException ex)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        BlockButtonEnable = true;
                                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                                    }
                                    catch (Exception ex)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        BlockButtonEnable = true;
                                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                                    }
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(response.Message, 0), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                // Replacing the whole string with empty clears the typed OTP, so a
                                // fresh one must be entered before trying again.
                                OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                            if (fresponse.Error.Message == "")
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
                            else
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                        if (fresponse.Error.Message == "")
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
                        else
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0), true);
                    }
                }
            }
            catch (RestClientException ex)
            {
                // Unlike OTP generation, these catches do not look at the status code and always
                // show the generic text after clearing the OTP.
                OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
            }
        }
    }
}
