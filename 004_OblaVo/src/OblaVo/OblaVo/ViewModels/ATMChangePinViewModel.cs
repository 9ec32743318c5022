/*
 * Runs a two-step ATM PIN change for one card. The first command checks the expiry date, CVV, new
 * PIN and its confirmation. It then sends the card number and expiry to request an OTP, and on
 * success switches the view to the OTP section. The second command sends the card number, expiry,
 * CVV, PIN and OTP together as the update request. The `updatedatmdata` object is filled by the
 * first step and read by the second, so the OTP submit only carries meaningful values after the
 * first step has run. Every exit path that showed the loading dialog hides it before showing an
 * alert or popup.
 */
using ElveTro.Models;
using Xamarin.Forms;
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Acr.UserDialogs;
using OblaVo.Views;
using OblaVo.ViewModels;
using OblaVo.Globals;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using PrineRo.Popup;

namespace PrineRo.ViewModels
{
    /// <summary>
    /// View model bound to the PIN change screen; its text and flag properties raise change
    /// notifications through `SetProperty`, so the view updates when the commands change them.
    /// </summary>
    internal class ATMPinChangeViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the most recent service reply, overwritten by each of the two requests.
        /// </summary>
        FResponse fresponse;
        /// <summary>
        /// Body of the most recent reply, deserialized; its `resultCode` decides success.
        /// </summary>
        ResponseStatus response;
        readonly PrineRo.Views.OtherServices.CardController.ATMPinChangeScreen screen;

        string _cardno = "";
        string _expirydate = "";
        string _cvvcode = "";
        string _atmpinentry = "";
        string _confirmatmpinentry = "";
        /// <summary>
        /// Backs `Otpvisiblevalue`; visibility is kept as the strings "true" or "false" rather than
        /// as a bool.
        /// </summary>
        string _otpdiv = "";
        string _cardstatusvisible = "";
        string _otpcode = "";

        /// <summary>
        /// Copied into the card's status after a successful update.
        /// </summary>
        public string cardstatusvalue;

        public string CardNo
        {
            get => _cardno;

            set => SetProperty(ref _cardno, value);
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

        public string AtmPinEntry
        {
            get => _atmpinentry;

            set => SetProperty(ref _atmpinentry, value);
        }

        public string ConfirmAtmPinEntry
        {
            get => _confirmatmpinentry;

            set => SetProperty(ref _confirmatmpinentry, value);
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



        bool _cvvhaserror;
        bool _otphaserror;
        bool _datehaserror;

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

        public bool DateHasError
        {
            get => _datehaserror;

            set => SetProperty(ref _datehaserror, value);
        }
        

        /// <summary>
        /// Carries the request values between the OTP request step and the OTP submit step.
        /// </summary>
        public UpdateATMPin updatedatmdata = new UpdateATMPin();

        public Command OnClickChangePin { get; }
        public Command OnOTPSubmit { get; }

        public Command OnConfirmChange { get; }
        public CardDetailListModel cardresponse;
        /// <summary>
        /// Keeps the given card model, shows its number and hides the OTP section until an OTP has
        /// been requested.
        /// </summary>
        public ATMPinChangeViewModel(CardDetailListModel detailsListModel)
        {
            cardresponse = detailsListModel;
            Otpvisiblevalue = "false";
            CardNo = cardresponse.CardNo;
            OnClickChangePin = new Command(OnClickCardStatusAction);
            OnOTPSubmit = new Command(OnClickOTPSubmit);
            OnConfirmChange = new Command(OnChangeConfirmATMPassword);
            
        }
        /// <summary>
        /// Clears the confirmation field when the two PIN entries differ; equal entries produce no
        /// action here.
        /// </summary>
        async void OnChangeConfirmATMPassword(object obj)
        {
            if (AtmPinEntry != ConfirmAtmPinEntry)
            {
                ConfirmAtmPinEntry = "";
                await AlertService.ShowErrorAlert("Password does not match");
            }
        }
        /// <summary>
        /// First step: validates the inputs, copies them into `updatedatmdata` and asks the service
        /// to send an OTP.
        /// </summary>
        async void OnClickCardStatusAction(object obj)
        {
            // Shown before validation, so every early return below must hide it again.
            UserDialogs.Instance.ShowLoading("");
            // Both expiry and CVV missing: flag both fields at once instead of stopping at the
            // first error.
            if (ExpiryDate == null || ExpiryDate == "")
            {
                if (CVVEntry == "")
                {
                    DateHasError = true;
                    CVVHaserror = true;
                    UserDialogs.Instance.HideLoading();
                    return;
                }
            }
            // Only the expiry is missing; the CVV flag is left as it was.
            if (ExpiryDate == null || ExpiryDate == "")
            {
                DateHasError = true;
                UserDialogs.Instance.HideLoading();
                return;
            }
            else
            {
                if (CVVEntry == "")
                {
                    CVVHaserror = true;
                    UserDialogs.Instance.HideLoading();
                    return;
                }
                else
                {
                    // Both fields present, so any error flags from an earlier attempt are cleared.
                    DateHasError = false;
                    CVVHaserror = false;
                }
            }
            // An empty new PIN is reported first; otherwise a mismatch clears the confirmation so
            // the user must retype it.
            if (string.IsNullOrEmpty(AtmPinEntry) || AtmPinEntry != ConfirmAtmPinEntry)
            {
                ConfirmAtmPinEntry = "";
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(string.IsNullOrEmpty(AtmPinEntry) ? "Please enter new pin" : "Password does not match");
                return;
            }
            // Saved here because the OTP submit step builds its request only from these stored
            // values.
            updatedatmdata.CardNo = cardresponse.CardNo;
            updatedatmdata.expDt = ExpiryDate;
            updatedatmdata.cOffSet = CVVEntry;
            // Taken from the confirmation field, which at this point equals `AtmPinEntry`.
            updatedatmdata.pOffSet = ConfirmAtmPinEntry;
            // Reset so that an OTP from an earlier attempt is not carried into this one.
            updatedatmdata.otp = "";
            try
            {
                var fclient = new RestClient();

                // The OTP request only needs the card number and expiry.
                FSwicthGetOTPReq fSwich = new FSwicthGetOTPReq
                {
                    CardNo = updatedatmdata.CardNo,
                    ExpDt = updatedatmdata.expDt
                };
                fresponse = await fclient.Invoke<FSwicthGetOTPReq, FResponse>(fSwich, HeaderGlobal.Headers, "N");

                // A null reply or a missing `Error` object is treated as a failure and shows the
                // generic error popup.
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        // An empty service message is replaced with the generic text before it may
                        // be shown at the non-zero code branch.
                        fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                        // Code 0 means the call itself went through; the business outcome is then
                        // read from the JSON body.
                        if (fresponse.Error.Code == 0)
                        {
                            response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                            // Result code 0: show the OTP entry section and hide the card status
                            // section.
                            if (response.resultCode == 0)
                            {
                                Otpvisiblevalue = "true";
                                CardStatusvisiblevalue = "false";
                                UserDialogs.Instance.HideLoading();
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();

                                // A non-zero result shows the service's message, or the generic
                                // text when it is empty.
                                await AlertService.ShowErrorAlert(string.IsNullOrEmpty(response.Message) ? AppState.Something_Went_Wrong : response.Message);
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
                        UserDialogs.Instance.HideLoading();

                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();

                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
            }
            catch (RestClientException ex)
            {
                // Transport and other failures both end with the same generic popup after hiding
                // the loader.
                UserDialogs.Instance.HideLoading();

                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
            catch (Exception ep)
            {
                UserDialogs.Instance.HideLoading();

                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
        }

        /// <summary>
        /// Second step: sends the stored card details together with the entered OTP to update the
        /// PIN.
        /// </summary>
        async void OnClickOTPSubmit(object obj)
        {
            // An empty OTP only sets the error flag; nothing is sent and no loader is shown.
            if (OTPEntered == "")
            {
                OTPHasError = true;
                return;
            }
            else
            {
                OTPHasError = false;
            }

            updatedatmdata.otp = OTPEntered;

            try
            {
                var fclient = new RestClient();

                // Built entirely from `updatedatmdata`, so it reflects the values that were
                // current when the OTP was requested, not later edits to the fields.
                FSwitchUpdateCardPinRequest switchDetailsReq = new FSwitchUpdateCardPinRequest
                {
                    CardNo = updatedatmdata.CardNo,
                    ExpDt = updatedatmdata.expDt,
                    COffSet = updatedatmdata.cOffSet,
                    POffSet = updatedatmdata.pOffSet,
                    OTP = updatedatmdata.otp
                };
                // Shown only after validation passes, unlike the first step.
                UserDialogs.Instance.ShowLoading("");
                fresponse = await fclient.Invoke<FSwitchUpdateCardPinRequest, FResponse>(switchDetailsReq, HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            // The normalized message set here is not shown in this branch; the
                            // non-zero code branch below does its own empty check.
                            fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                            response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                            // Result code 0 means the PIN was updated.
                            if (response.resultCode == 0)
                            {
                                // Hides the OTP section and shows the card status section again,
                                // reversing the first step's switch.
                                Otpvisiblevalue = "false";
                                CardStatusvisiblevalue = "true";
                                // Writes `cardstatusvalue` into the shared card model passed to
                                // the constructor, so other holders of that model see the change.
                                cardresponse.CardStatus = cardstatusvalue;
                                // Both PIN fields are cleared so a further change starts with
                                // empty entries.
                                AtmPinEntry = "";
                                ConfirmAtmPinEntry = "";
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowSuccessAlert("Your green pin has been changed successfully");
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();

                                await AlertService.ShowErrorAlert(string.IsNullOrEmpty(response.Message) ? AppState.Something_Went_Wrong : response.Message);
                            }
                        }

                        else
                        {
                            UserDialogs.Instance.HideLoading();

                            await AlertService.ShowErrorAlert(string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();

                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();

                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                }
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();

                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
            catch (Exception ep)
            {
                UserDialogs.Instance.HideLoading();

                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
        }
    }

    /// <summary>
    /// Plain holder for the values of one PIN change attempt.
    /// </summary>
    public class UpdateATMPin
    {
        public string CardNo { get; set; }

        public string expDt { get; set; }

        /// <summary>
        /// Filled from the CVV entry.
        /// </summary>
        public string cOffSet { get; set; }

        /// <summary>
        /// Filled from the confirmed new PIN.
        /// </summary>
        public string pOffSet { get; set; }

        public string otp { get; set; }
    }
}
