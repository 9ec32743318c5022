/*
 * Drives a two-step activate/inactivate flow for one card. The constructor takes a
 * CardDetailListModel, works out the displayed status, the button label and the target status
 * code, and wires up two commands. The first command stores the entered expiry and CVV in
 * updatedcarddata and asks the server to send an OTP. If that succeeds, it either shows the OTP
 * section or, on a repeat press, clears the OTP box and reports a resend. The second command
 * checks the OTP and sends card number, expiry, CVV, OTP and status code. On success it flips the
 * card's stored status and rebinds the view.
 */
using System;

using Xamarin.Forms;


namespace PrineRo.ViewModels
{
   internal class CardStatusViewModel : OblaVo.ViewModels.BaseViewModel
    {
        #region Declaration
        /// <summary>
        /// Holds the last raw reply from either command. Both handlers set it to null before
        /// awaiting a new call, then read Error and Body from it.
        /// </summary>
        ElveTro.Models.FResponse fresponse;
        /// <summary>
        /// Holds the parsed Body of the last reply whose Error.Code was 0. A resultCode of 0 is the
        /// second success test after the transport-level one.
        /// </summary>
        ElveTro.Models.ResponseStatus ResponseStatusresponse;
        private string _accountno = "";
        private string _cardno = "";
        private string _cvvhaserrortext = "";
        private string _expirydate = "";
        private string _cvvcode = "";
        private string _cardstatus = "";
        private string _cardbuttontext = "";
        /// <summary>
        /// Visibility is kept as the strings "true" and "false", not as bools.
        /// OnClickCardStatusAction compares Otpvisiblevalue with "true" to tell a first OTP request
        /// from a resend.
        /// </summary>
        private string _otpdiv = "";
        private string _cardstatusvisible = "";
        private string _otpcode = "";

        private bool _cvvhaserror = false;
        private bool _otphaserror = false;
        public string _datehaserrortext = "";
        private bool _datehaserror = false;

        /// <summary>
        /// BtnEnable guards the OTP submit and CardStatusBtnEnable guards the OTP request. Each is
        /// set to false while its request runs and set back to true on the exit paths of its
        /// handler.
        /// </summary>
        private bool _btnenable = true;
        private bool _cardstatusbtnenable = true;
        #endregion
        #region Public
        /// <summary>
        /// Holds the same instance the caller passed in. CardDetailListModel is a class, so the
        /// status written here on success is seen by any other holder of this object.
        /// </summary>
        public CardDetailListModel cardresponse;
        /// <summary>
        /// Is "1" when the card is active now and "2" otherwise. It is sent as Status on submit,
        /// and read on success to decide the new stored status.
        /// </summary>
        public string cardstatusvalue;
        private string oTPErrorText = "";
        #endregion
        #region Properties
        public string AccountNo
        {
            get => _accountno;
            set => SetProperty(ref _accountno, value);
        }

        public string CardNo
        {
            get => _cardno;
            set => SetProperty(ref _cardno, value);
        }
        public string CVVHaserrorText
        {
            get => _cvvhaserrortext;
            set => SetProperty(ref _cvvhaserrortext, value);
        }
        public string ExpiryDate
        {
            get => _expirydate;
            set => SetProperty(ref _expirydate, value);
        }
        public string CVVEntry
        {
            get => _cvvcode;
            set => SetProperty(ref _cvvcode, value);
        }
        public string CardStatus
        {
            get => _cardstatus;
            set => SetProperty(ref _cardstatus, value);
        }
        public string CardButtonText
        {
            get => _cardbuttontext;
            set => SetProperty(ref _cardbuttontext, value);
        }
        public string Otpvisiblevalue
        {
            get => _otpdiv;
            set => SetProperty(ref _otpdiv, value);
        }
        public string CardStatusvisiblevalue
        {
            get => _cardstatusvisible;
            set => SetProperty(ref _cardstatusvisible, value);
        }
        public string OTPEntered
        {
            get => _otpcode;
            set => SetProperty(ref _otpcode, value);
        }
        public bool CVVHaserror
        {
            get => _cvvhaserror;
            set => SetProperty(ref _cvvhaserror, value);
        }
        public bool OTPHasError
        {
            get => _otphaserror;
            set => SetProperty(ref _otphaserror, value);
        }
        public string DateHasErrorText
        {
            get => _datehaserrortext;
            set => SetProperty(ref _datehaserrortext, value);
        }
        public bool DateHasError
        {
            get => _datehaserror;
            set => SetProperty(ref _datehaserror, value);
        }
        public bool BtnEnable
        {
            get => _btnenable;
            set => SetProperty(ref _btnenable, value);
        }
        public bool CardStatusBtnEnable
        {
            get => _cardstatusbtnenable;
            set => SetProperty(ref _cardstatusbtnenable, value);
        }
        public string OTPErrorText
        {
            get => oTPErrorText;
            set => SetProperty(ref oTPErrorText, value);
        }
        #endregion
        #region Command
        public Xamarin.Forms.Command OnClickCardStatus { get; }
        public Xamarin.Forms.Command OnOTPSubmit { get; }
        #endregion
        #region Updatemodel
        /// <summary>
        /// Gathers request data across the two steps. The OTP request fills card number, expiry and
        /// CVV and clears otp; the submit step then adds otp.
        /// </summary>
        public Updatecardstatus updatedcarddata = new Updatecardstatus();

        #endregion
        #region Constructor
        public CardStatusViewModel(CardDetailListModel detailsListModel)
        {
            cardresponse = detailsListModel;
            // Set before binding so the OTP section starts hidden. This makes the first
            // OnClickCardStatus press take the first-send path, not the resend path.
            Otpvisiblevalue = "false";
            BindCardDetail();
            OnClickCardStatus = new Xamarin.Forms.Command(OnClickCardStatusAction);
            OnOTPSubmit = new Xamarin.Forms.Command(OnClickOTPSubmit);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Maps cardresponse onto the display properties. The status is upper-cased before
        /// comparing, so "active", "Active" and "ACTIVE" all count as active, and any other text
        /// counts as inactive. Example: "Active" gives label Active, button Inactivate and code
        /// "1". If CardStatus is null, the exception is swallowed after CardNo and AccountNo are
        /// set, and the status fields keep their earlier values.
        /// </summary>
        public void BindCardDetail()
        {
            try
            {

                CardNo = cardresponse.MaskedCardNo;
                AccountNo = cardresponse.AccountNo;
                if (cardresponse.CardStatus.ToUpper() == "ACTIVE")
                {
                    CardStatus = "Active";
                    CardButtonText = "Inactivate";
                    cardstatusvalue = "1";

                }
                else
                {
                    CardStatus = "Inactive";
                    CardButtonText = "Activate";
                    cardstatusvalue = "2";
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Requests an OTP for the card using the current expiry. The CVV is only stored for the
        /// later submit and is not sent here. If the transport succeeds and resultCode is 0, a
        /// first press reveals the OTP section and a repeat press clears the OTP entry and shows a
        /// resend message. Other outcomes re-enable the button and show a popup.
        /// </summary>
        private async void OnClickCardStatusAction(object obj)
        {
            // The stored last-activity time is passed to the session check before it is refreshed.
            // Swapping these two lines would always pass the current time.
            PrineRo.Helpers.TSession.sessionTimeOut(PrineRo.FHttpClient.AppState.AppState.setOlderDate);
            PrineRo.FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            // Uses the full CardNo from the model, not the masked number shown on screen.
            updatedcarddata.CardNo = cardresponse.CardNo;
            updatedcarddata.expDt = ExpiryDate;
            updatedcarddata.cOffSet = CVVEntry;
            // Drops any code from an earlier attempt; OnClickOTPSubmit sets otp again from the
            // entry.
            updatedcarddata.otp = "";
            try
            {
                CardStatusBtnEnable = false;
                PrineRo.FHttpClient.RestClient client = new PrineRo.FHttpClient.RestClient();

                ElveTro.Models.FSwicthGetOTPReq req = new ElveTro.Models.FSwicthGetOTPReq()
                {
                    CardNo = updatedcarddata.CardNo,
                    ExpDt = updatedcarddata.expDt,
                };

                fresponse = null;
                fresponse = await client.Invoke<ElveTro.Models.FSwicthGetOTPReq, ElveTro.Models.FResponse>(req, OblaVo.Globals.HeaderGlobal.Headers, "N");

                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        // A null or empty server message is replaced with the generic
                        // Something_Went_Wrong text, so the branches below show that text instead
                        // of a blank one.
                        fresponse.Error.Message = (fresponse.Error.Message == "" || (string.IsNullOrEmpty(fresponse.Error.Message) == true)) ? PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong : fresponse.Error.Message;
                        // Error.Code 0 is the transport-level success; only then is the body
                        // parsed for its own resultCode.
                        if (fresponse.Error.Code == 0)
                        {
                            ResponseStatusresponse = Newtonsoft.Json.JsonConvert.DeserializeObject<ElveTro.Models.ResponseStatus>(fresponse.Body);

                            if (ResponseStatusresponse.resultCode == 0)
                            {
                                // A visible OTP section means this press is a resend, so the
                                // previously typed code is cleared because a new one is on its
                                // way.
                                if (Otpvisiblevalue == "true")
                                {
                                    OTPEntered = "";
                                    CardStatusBtnEnable = true;
                                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.SuccessPopup("OTP resend successfully", 0), true);

                                }
                                else
                                {
                                    // First successful request: show the OTP section and hide the
                                    // status section so the user can type the code.
                                    CardStatusBtnEnable = true;
                                    Otpvisiblevalue = "true";
                                    CardStatusvisiblevalue = "false";
                                }
                            }
                            else
                            {
                                // The server replied but resultCode is not 0. The generic message
                                // is shown, not any detail from the body.
                                CardStatusBtnEnable = true;
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                            }
                        }
                        else
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            CardStatusBtnEnable = true;
                            if (fresponse.Error.Message == "")
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                            }
                            else
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(fresponse.Error.Message, 1), true);
                            }
                        }
                    }
                    else
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        CardStatusBtnEnable = true;
                        if (fresponse.Error.Message == "")
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                        }
                        else
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(fresponse.Error.Message, 1), true);
                        }
                    }
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    CardStatusBtnEnable = true;
                    if (fresponse.Error.Message == "")
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                    }
                    else
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(fresponse.Error.Message, 1), true);
                    }

                }
            }
            catch (PrineRo.FHttpClient.RestClientException rce)
            {
                _ = rce;
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                CardStatusBtnEnable = true;
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
            }
            catch (Exception ex)
            {
                _ = ex;
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                CardStatusBtnEnable = true;
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
            }
        }


        /// <summary>
        /// Second step. The OTP must be non-empty and at least 6 characters: "12345" is rejected,
        /// while "123456" and "1234567" pass. A failed check sets the error flag and text and
        /// returns without a request. Otherwise it sends the status change built from
        /// updatedcarddata and cardstatusvalue, with a loading dialog shown meanwhile. On success
        /// it restores the status view, flips the card's status and shows a success alert.
        /// </summary>
        private async void OnClickOTPSubmit(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(PrineRo.FHttpClient.AppState.AppState.setOlderDate);
            PrineRo.FHttpClient.AppState.AppState.setOlderDate = DateTime.Now;
            #region OTPValidation
            if (OTPEntered == "")
            {
                // Setting false before true makes the true assignment a change even when the flag
                // was already true, so a repeated failure still reaches the view.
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
            #endregion
            // OnClickCardStatusAction must run first because it fills CardNo, expDt and cOffSet.
            // Without it CardNo is null, Trim throws, and the general catch shows the error popup.
            updatedcarddata.otp = OTPEntered;
            try
            {
                BtnEnable = false;
                PrineRo.FHttpClient.RestClient client = new PrineRo.FHttpClient.RestClient();

                ElveTro.Models.FSwitchUpdateCardStatusRequest req = new ElveTro.Models.FSwitchUpdateCardStatusRequest()
                {
                    CardNo = updatedcarddata.CardNo.Trim(),
                    ExpDt = updatedcarddata.expDt,
                    COffSet = updatedcarddata.cOffSet,
                    OTP = updatedcarddata.otp,
                    Status = cardstatusvalue
                };
                fresponse = null;
                // The loading dialog is shown only here, and each path below hides it before its
                // popup or alert.
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
                fresponse = await client.Invoke<ElveTro.Models.FSwitchUpdateCardStatusRequest, ElveTro.Models.FResponse>(req, OblaVo.Globals.HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        fresponse.Error.Message = (fresponse.Error.Message == "" || (string.IsNullOrEmpty(fresponse.Error.Message) == true)) ? PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong : fresponse.Error.Message;
                        if (fresponse.Error.Code == 0)
                        {
                            ResponseStatusresponse = null;
                            ResponseStatusresponse = Newtonsoft.Json.JsonConvert.DeserializeObject<ElveTro.Models.ResponseStatus>(fresponse.Body);

                            if (ResponseStatusresponse.resultCode == 0)
                            {

                                Otpvisiblevalue = "false";
                                CardStatusvisiblevalue = "true";
                                // Stores the opposite of the old status: code "1" (was active)
                                // becomes "INACTIVE" and "2" becomes "ACTIVE". BindCardDetail then
                                // recomputes label, button and code. Example: an active card
                                // becomes Inactive, with button Activate and code "2", ready for
                                // the reverse change.
                                cardresponse.CardStatus = cardstatusvalue == "1" ? "INACTIVE" : "ACTIVE";
                                OTPEntered = "";
                                BindCardDetail();


                                // The loading dialog is hidden before the alert is awaited, and
                                // BtnEnable stays false until the alert call completes.
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();

                                await AlertService.ShowSuccessAlert("Your card status has been changed successfully");

                                BtnEnable = true;
                            }
                            else
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                BtnEnable = true;
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                            }
                        }
                        else
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            // Replacing the whole string with empty gives an empty string
                            // ("123456" becomes ""), so the user must type a fresh code.
                            OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                            BtnEnable = true;
                            if (fresponse.Error.Message == "")
                            {
                                await AlertService.ShowErrorAlert(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong);
                            }
                            else
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0), true);

                            }
                        }
                    }
                    else
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                        BtnEnable = true;
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                    }
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                    BtnEnable = true;
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
                }
            }
            catch (PrineRo.FHttpClient.RestClientException rce)
            {
                _ = rce;
                OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                BtnEnable = true;
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
            }
            catch (Exception ex)
            {
                _ = ex;
                OTPEntered = string.Empty;
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                BtnEnable = true;
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
            }

        }
        #endregion

    }
    #region UpdateClass
    /// <summary>
    /// Carries values gathered across the two steps. OnClickOTPSubmit copies its lower-case fields
    /// into the request's CardNo, ExpDt, COffSet and OTP.
    /// </summary>
    public class Updatecardstatus
    {
        public string CardNo { get; set; }
        public string expDt { get; set; }
        public string cOffSet { get; set; }
        public string Status { get; set; }
        public string otp { get; set; }
    }
    #endregion
}
