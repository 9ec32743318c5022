/*
 * Drives the screen that changes a customer's MPIN or TPIN, and starts the forgot-PIN flow, by
 * wiring three PIN entry controls on a ChangePinScreen to server requests sent through RestClient.
 * The constructor uses the ChangePinMode to pick the label texts and to bind ChangePinCommand to
 * either OnChangeMPin or OnChangeTPin, then takes the screen's three entries, so the screen must
 * have built them first. Each change handler reads the entries, checks them in a fixed order, runs
 * the current and confirmed PINs through CryptoHelpers.GeneratePasswordHash, sends the request
 * with HeaderGlobal.Headers, and branches on the response's Error code and then on the body's
 * resultCode. ChangePinBtnEnable is turned off while a request runs and turned back on by the
 * branches inside the try, and most failure branches also blank all three entries.
 * OnForgetpinClicked sends a mobile-validation request and, for one error code, opens
 * ForgetPinScreen with a card number parsed out of the error message.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using Newtonsoft.Json;
using ElveTro.Models;
using Acr.UserDialogs;
using PrineRo.Views;
using PrineRo.Popup;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using OblaVo.Globals;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// Besides its own bindable state, it reads and writes static flags owned by other types
    /// (WelcomeScreen.commingFrom, ForgetPinViewModel.Loginforgetpin and LoginforgetTpin, and
    /// Helpers.Settings), and those flags decide where a successful change navigates.
    /// </summary>
    public class ChangePinViewModel : BaseViewModel
    {
        /// <summary>
        /// Body of the last successful-transport change response, deserialized as ResponseStatus.
        /// It is overwritten on each submit, and its resultCode of 0 is what marks a change as
        /// accepted.
        /// </summary>
        public ResponseStatus response;
        /// <summary>
        /// Raw response of the last MPIN or TPIN change call, reassigned on each submit. Its Error
        /// must be non-null with Code 0 before Body is read; the forget-PIN handler uses a local
        /// variable instead of this field.
        /// </summary>
        public FResponse fresponse;

        /// <summary>
        /// Assigned only in the constructor, to the handler that matches the mode, so it stays null
        /// if the mode is neither MPin nor TPin.
        /// </summary>
        public Xamarin.Forms.Command ChangePinCommand { get; }
        public string PageTitle { get; set; }

        /// <summary>
        /// Source of the three entry controls and target of the validation alerts; after a
        /// non-forgot-PIN MPIN change, LoginScreen is pushed onto this page's Navigation stack.
        /// </summary>
        private readonly PrineRo.Views.ChangePinScreen screen;

        private string _currentPin = string.Empty;


        public Xamarin.Forms.Command ForgetPin { get; }

        /// <summary>
        /// Backed by _currentPin and updated through BaseViewModel.SetProperty; the change handlers
        /// read digits from the entry controls rather than from this property.
        /// </summary>
        public string CurrentPin
        {
            get => _currentPin;
            set => this.SetProperty(ref _currentPin, value);
        }

        /// <summary>
        /// These label texts are plain auto properties set once in the constructor, with no change
        /// notification, so a view only sees them if it binds after construction.
        /// </summary>
        public string CurrentPinLabel { get; set; }
        public string PinPageLabel { get; set; }
        public string pinchangeBgImage { get; set; }
        public string Pinpagedesctext { get; set; }
        public string NewPinLabel { get; set; }
        public string ConfirmPinLabel { get; set; }
        /// <summary>
        /// Copied from the screen in the constructor. The handlers read digits from them with
        /// GetPin, and reset them by blanking MpinTextOne through MpinTextFour and clearing
        /// FinFocus.
        /// </summary>
        PrineRo.Components.FinMpinEntry currentPinEntry;

        PrineRo.Components.FinMpinEntry newPinEntry;

        PrineRo.Components.FinMpinEntry confirmPinEntry;

        /// <summary>
        /// Kept from the constructor argument; the constructor itself branches on the parameter.
        /// </summary>
        PrineRo.Views.ChangePinMode changePinMode;

        /// <summary>
        /// Starts true. Each change handler sets it false just before building the request, so the
        /// button cannot start a second submit while the first is in flight.
        /// </summary>
        private bool _changepinbtnenable = true;


        public bool ChangePinBtnEnable
        {
            get => _changepinbtnenable;
            set => this.SetProperty(ref _changepinbtnenable, value);
        }


        /// <summary>
        /// Starts true; a successful MPIN change hides the forget option and a successful TPIN
        /// change shows it again.
        /// </summary>
        private bool _forgetpinvisible = true;


        public bool ForgetPinVisible
        {
            get => _forgetpinvisible;
            set
            {
                this.SetProperty(ref _forgetpinvisible, value);
            }
        }

        /// <summary>
        /// The mode decides the labels, the value written to WelcomeScreen.commingFrom and which
        /// handler ChangePinCommand runs; ForgetPin is bound the same way in both modes.
        /// </summary>
        public ChangePinViewModel(PrineRo.Views.ChangePinScreen screen, ChangePinMode changePinMode)
        {

            this.ForgetPin = new Xamarin.Forms.Command(this.OnForgetpinClicked);

            this.screen = screen;
            this.changePinMode = changePinMode;

            // MPIN mode: labels read "Current MPIN", "New MPIN" and "Confirm MPIN", and the submit
            // goes to OnChangeMPin.
            if (changePinMode == ChangePinMode.MPin)
            {
                // Shared static marker that other screens can read to tell which page was last
                // active; the forget-PIN handler later overwrites it with "Mpin".
                WelcomeScreen.commingFrom = "MPINPAGE";

                this.PageTitle = "Change MPIN";
                this.CurrentPinLabel = "Current MPIN";
                this.pinchangeBgImage = "mpinscreenbg.png";
                this.PinPageLabel = "Set M-PIN";
                this.Pinpagedesctext = "M-PIN will be used to login into the application";
                this.NewPinLabel = "New MPIN";
                this.ConfirmPinLabel = "Confirm MPIN";
                this.ChangePinCommand = new Xamarin.Forms.Command(this.OnChangeMPin);
            }


            // A separate if rather than an else: a value equal to MPin cannot also equal TPin, so
            // at most one block runs, and with any other value neither block runs.
            if (changePinMode == ChangePinMode.TPin)
            {
                WelcomeScreen.commingFrom = "TPINPAGE";

                this.PageTitle = "Change TPIN";
                this.CurrentPinLabel = "Current TPIN";
                this.PinPageLabel = "Set T-PIN";
                this.pinchangeBgImage = "mpinscreenbg.png";
                this.Pinpagedesctext = "T-PIN will be used to perform transactions";
                this.NewPinLabel= "New TPIN";
                this.ConfirmPinLabel = "Confirm TPIN";
                // TPIN mode reuses the MPIN background image and binds the submit to OnChangeTPin.
                this.ChangePinCommand = new Xamarin.Forms.Command(this.OnChangeTPin);
            }

            // Read after the mode blocks; if the screen has not created its entries yet these
            // fields hold null and the first GetPin call in a handler throws.
            currentPinEntry = screen.CurrentPinEntry;
            newPinEntry = screen.NewPinEntry;
            confirmPinEntry = screen.ConfirmPinEntry;

        }

        /// <summary>
        /// Starts the forgot-PIN flow: it validates the stored customer number with the server and,
        /// when the server answers with error code 5052, opens ForgetPinScreen for the first card
        /// in the returned list. Any exception that escapes the inner handlers is swallowed by the
        /// outer catch.
        /// </summary>
        public async void OnForgetpinClicked(object obj)
        {
            try
            {
                WelcomeScreen.commingFrom = "Mpin";
                
                                try
                {
                    // SecureStorage.GetAsync returns null for a key that was never stored, so
                    // CustNo can be sent as null. LoadHeader is awaited before Invoke because
                    // HeaderGlobal.Headers is passed to that call.
                    var mobileNo = await Xamarin.Essentials.SecureStorage.GetAsync("MobileNumber");
                    var cif = await Xamarin.Essentials.SecureStorage.GetAsync("CustomerNumber");
                    await OblaVo.Globals.HeaderGlobal.LoadHeader();
                    var imei = await Xamarin.Essentials.SecureStorage.GetAsync("IMEI");

                    // The request carries the key "MOBVAL" with Iskyc and isForgotPassword both
                    // true and the customer number from secure storage.
                    FSwitchMobileValidationRequest fSwitchMobileValidationRequest = new FSwitchMobileValidationRequest();
                    fSwitchMobileValidationRequest.Key = "MOBVAL";
                    fSwitchMobileValidationRequest.CustNo = cif;
                    fSwitchMobileValidationRequest.Iskyc = true;
                    fSwitchMobileValidationRequest.isForgotPassword = true;

                    PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();

                    FResponse response = null;


                    // Each outcome below hides this indicator except Code 0 with a body that
                    // deserializes to null, where the loading overlay stays up.
                    UserDialogs.Instance.ShowLoading("");

                    response = await restClient.Invoke<FSwitchMobileValidationRequest,
                    FResponse>(fSwitchMobileValidationRequest, HeaderGlobal.Headers, "N");
                   


                    // Any non-null response logs the user out in Settings before its error is
                    // examined, whichever branch follows.
                    if (response != null)
                    {
                        OblaVo.Helpers.Settings.IsLogin = false;
                        // A missing Error object is treated as a failure; only a present Error
                        // with its Code drives the branches below.
                        if (response.Error == null)
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(
                                                                    new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            return;
                        }

                        // Code 0 only hides the indicator after the body deserializes to
                        // ResponseStatus; no navigation or popup follows.
                        if (response.Error.Code == 0)
                        {
                            var resbody = JsonConvert.DeserializeObject<ResponseStatus>(response.Body);
                            if (resbody != null)
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                        }
                        else if (response.Error.Code == 5001)
                        {
                            // Code 5001 shows the fixed "Invalid customer" popup instead of the
                            // server's message.
                            UserDialogs.Instance.HideLoading();

                            await PopupNavigation.Instance.PushAsync(
                                                                    new ErrorPopup("Invalid customer", 0), true);
                        }
                        else if (response.Error.Code == 5051)
                        {
                            // Codes 5051, 5050 and 5053 each only hide the indicator, with no
                            // popup and no navigation.
                            UserDialogs.Instance.HideLoading();
                        }
                        else if (response.Error.Code == 5052)
                        {
                            // Code 5052 carries the card data inside the error message rather than
                            // the body.
                            UserDialogs.Instance.HideLoading();

                            List<CCAccountDetails> ccAccountDetails = new List<CCAccountDetails>();
                            // The message is split on '~' and the third segment is parsed as a
                            // JSON list; for example "x~y~[{...}]" yields the segments "x", "y"
                            // and "[{...}]", and index 2 is the list. A message with fewer than
                            // three segments throws here and ends in the generic popup from the
                            // catch below.
                            var ccDetails = response.Error.Message.Split('~');

                            ccAccountDetails = JsonConvert.DeserializeObject<List<CCAccountDetails>>(ccDetails[2]);

                            // Only the first account's DebitCardNo is passed on; an empty or null
                            // list throws and also ends in the generic popup.
                            await NavigationService.PushAsync(
                                                                new OblaVo.Views.ForgetPin.ForgetPinScreen(ccAccountDetails[0].DebitCardNo));


                        }
                        else if (response.Error.Code == 5050)
                        {
                            UserDialogs.Instance.HideLoading();
                        }
                        else if (response.Error.Code == 5053)
                        {
                            UserDialogs.Instance.HideLoading();
                        }

                        else
                        {
                            // Any other code shows the server's own message text.
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(
                                                                    new ErrorPopup(response.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        // No response at all falls back to the generic "something went wrong"
                        // text.
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(
                                                                new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                catch (RestClientException e)
                {
                    // Transport failures from RestClient and any other exception get the same
                    // popup and end the handler.
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(
                                                                new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    return;
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(
                                                                new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    return;
                }

            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Submits an MPIN change. The request is sent only when all three entries return a PIN and
        /// the new and confirm values match, and a success either chains into the TPIN change
        /// screen or opens the login screen.
        /// </summary>
        private async void OnChangeMPin(object obj)
        {

            // The previous value of AppState.setOlderDate is passed to TSession.sessionTimeOut
            // before it is stamped with now, so the call sees the time of the last stamp and not
            // of this tap.
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            PrineRo.Components.FinMpinEntry getcurrentpinentry = currentPinEntry;
            PrineRo.Components.FinMpinEntry getnewpinentry = newPinEntry;
            PrineRo.Components.FinMpinEntry getconfrimpinentry = confirmPinEntry;

            // A null from GetPin is treated as "not entered".
            string pass = getcurrentpinentry.GetPin();
            string newpass = getnewpinentry.GetPin();
            string conpass = getconfrimpinentry.GetPin();

            // Checks run in a fixed order and stop at the first failure, so with both the current
            // and the new PIN missing only the current-PIN alert appears. The current PIN is not
            // compared with the new one.
            if (pass == null)
            {
                await screen.DisplayAlert("Error", "Please enter the current MPIN", "OK");
            }
            else if (newpass == null)
            {
                await screen.DisplayAlert("Error", "Please enter the new MPIN", "OK");
            }
            else if (conpass == null)
            {
                await screen.DisplayAlert("Error", "Please enter the confirm MPIN", "OK");
            }
            else if (newpass != conpass)
            {
                await screen.DisplayAlert("Error", "new MPIN and confirm MPIN mismatch", "OK");
            }
            else
            {

                // Disabled before any await so a repeat tap cannot submit twice; the branches
                // inside the try turn it back on.
                ChangePinBtnEnable = false;

                var oldpassword = pass.ToString();
                // The old PIN and the confirm PIN go through GeneratePasswordHash; confirm equals
                // new at this point, so hashing conpass hashes the new PIN.
                var encryptedoldpin = PrineRo.Crypto.CryptoHelpers.GeneratePasswordHash(oldpassword);

                var password = conpass.ToString();
                var encryptedconfirmpin = PrineRo.Crypto.CryptoHelpers.GeneratePasswordHash(password);

                // This read sits outside the try, so a failure here leaves the button disabled and
                // escapes the async void handler.
                var cif = await Xamarin.Essentials.SecureStorage.GetAsync("CustomerNumber");

                FSwitchMPINChangeRequest fSwitchMPINChangeRequest = new FSwitchMPINChangeRequest();
                fSwitchMPINChangeRequest.OldMPin = encryptedoldpin;
                fSwitchMPINChangeRequest.NewMpin = encryptedconfirmpin;
                fSwitchMPINChangeRequest.CustNo = cif;

                PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();

                try
                {
                    UserDialogs.Instance.ShowLoading("");

                    fresponse = await restClient.Invoke<FSwitchMPINChangeRequest,
                    FResponse>(fSwitchMPINChangeRequest, HeaderGlobal.Headers, "N");

                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            // An empty or null message is replaced with the generic text, so every
                            // later popup that shows the server message has something to display;
                            // for example a Code 7 with message "" shows
                            // AppState.Something_Went_Wrong.
                            fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                            if (fresponse.Error.Code == 0)
                            {
                                // A body that deserializes to null makes the resultCode read
                                // throw, which lands in the general catch, shows the generic popup
                                // and clears the entries.
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);

                                if (response.resultCode == 0)
                                {
                                    // The success popup is awaited before navigation, so it is
                                    // pushed on top of the current page.
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(
                                                                          new SuccessPopup("MPIN changed successfully", 0), true);

                                    ChangePinBtnEnable = true;
                                    ForgetPinVisible = false;

                                    // In the forgot-PIN flow, a successful MPIN change replaces
                                    // the whole app root with a TPIN change screen, after setting
                                    // ChangePinScreen.flag to "mobile".
                                    if (ForgetPinViewModel.Loginforgetpin == true)
                                    {
                                        PrineRo.Views.ChangePinScreen.flag = "mobile";
                                        Application.Current.MainPage = new ChangePinScreen(ChangePinMode.TPin);
                                    }
                                    else
                                    {
                                        // Outside that flow the login screen is pushed onto this
                                        // page's stack instead of replacing the root.
                                        await screen.Navigation.PushAsync(new PrineRo.Views.LoginScreen());

                                    }
                                }
                                else
                                {
                                    // A transport-level success with a non-zero resultCode
                                    // re-enables the button but, unlike the other failure
                                    // branches, leaves the typed digits in place.
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(
                                                                          new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    ChangePinBtnEnable = true;
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(
                                                                      new ErrorPopup(fresponse.Error.Message, 0), true);

                                ChangePinBtnEnable = true;

                                // Every digit box of all three entries is blanked and focus is
                                // dropped, so the user re-enters everything from the first box.
                                PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                                getcurrentpinentry1.MpinTextOne = "";
                                getcurrentpinentry1.MpinTextTwo = "";
                                getcurrentpinentry1.MpinTextThree = "";
                                getcurrentpinentry1.MpinTextFour = "";
                                getcurrentpinentry1.FinFocus = false;

                                PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                                getnewpinentry1.MpinTextOne = "";
                                getnewpinentry1.MpinTextTwo = "";
                                getnewpinentry1.MpinTextThree = "";
                                getnewpinentry1.MpinTextFour = "";
                                getnewpinentry1.FinFocus = false;

                                PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                                getconfrimpinentry1.MpinTextOne = "";
                                getconfrimpinentry1.MpinTextTwo = "";
                                getconfrimpinentry1.MpinTextThree = "";
                                getconfrimpinentry1.MpinTextFour = "";
                                getconfrimpinentry1.FinFocus = false;
                            }
                        }
                        else
                        {
                            // A response without an Error object is treated as a failure, with the
                            // same reset as above.
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(
                                                                  new ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                            ChangePinBtnEnable = true;

                            PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                            getcurrentpinentry1.MpinTextOne = "";
                            getcurrentpinentry1.MpinTextTwo = "";
                            getcurrentpinentry1.MpinTextThree = "";
                            getcurrentpinentry1.MpinTextFour = "";
                            getcurrentpinentry1.FinFocus = false;

                            PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                            getnewpinentry1.MpinTextOne = "";
                            getnewpinentry1.MpinTextTwo = "";
                            getnewpinentry1.MpinTextThree = "";
                            getnewpinentry1.MpinTextFour = "";
                            getnewpinentry1.FinFocus = false;

                            PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                            getconfrimpinentry1.MpinTextOne = "";
                            getconfrimpinentry1.MpinTextTwo = "";
                            getconfrimpinentry1.MpinTextThree = "";
                            getconfrimpinentry1.MpinTextFour = "";
                            getconfrimpinentry1.FinFocus = false;
                        }
                    }
                    else
                    {
                        // No response: generic popup, button back on, entries cleared.
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(
                                                                 new ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                        ChangePinBtnEnable = true;

                        PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                        getcurrentpinentry1.MpinTextOne = "";
                        getcurrentpinentry1.MpinTextTwo = "";
                        getcurrentpinentry1.MpinTextThree = "";
                        getcurrentpinentry1.MpinTextFour = "";
                        getcurrentpinentry1.FinFocus = false;

                        PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                        getnewpinentry1.MpinTextOne = "";
                        getnewpinentry1.MpinTextTwo = "";
                        getnewpinentry1.MpinTextThree = "";
                        getnewpinentry1.MpinTextFour = "";
                        getnewpinentry1.FinFocus = false;

                        PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                        getconfrimpinentry1.MpinTextOne = "";
                        getconfrimpinentry1.MpinTextTwo = "";
                        getconfrimpinentry1.MpinTextThree = "";
                        getconfrimpinentry1.MpinTextFour = "";
                        getconfrimpinentry1.FinFocus = false;
                    }

                }
                catch (RestClientException e)
                {
                    // RestClientException is caught before the general Exception so the more
                    // specific type matches first; both paths reset the screen the same way.
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(
                                                             new ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                    ChangePinBtnEnable = true;

                    PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                    getcurrentpinentry1.MpinTextOne = "";
                    getcurrentpinentry1.MpinTextTwo = "";
                    getcurrentpinentry1.MpinTextThree = "";
                    getcurrentpinentry1.MpinTextFour = "";
                    getcurrentpinentry1.FinFocus = false;

                    PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                    getnewpinentry1.MpinTextOne = "";
                    getnewpinentry1.MpinTextTwo = "";
                    getnewpinentry1.MpinTextThree = "";
                    getnewpinentry1.MpinTextFour = "";
                    getnewpinentry1.FinFocus = false;

                    PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                    getconfrimpinentry1.MpinTextOne = "";
                    getconfrimpinentry1.MpinTextTwo = "";
                    getconfrimpinentry1.MpinTextThree = "";
                    getconfrimpinentry1.MpinTextFour = "";
                    getconfrimpinentry1.FinFocus = false;
                    return;
                }
                catch (Exception e)
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(
                                                             new ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                    ChangePinBtnEnable = true;

                    PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                    getcurrentpinentry1.MpinTextOne = "";
                    getcurrentpinentry1.MpinTextTwo = "";
                    getcurrentpinentry1.MpinTextThree = "";
                    getcurrentpinentry1.MpinTextFour = "";
                    getcurrentpinentry1.FinFocus = false;

                    PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                    getnewpinentry1.MpinTextOne = "";
                    getnewpinentry1.MpinTextTwo = "";
                    getnewpinentry1.MpinTextThree = "";
                    getnewpinentry1.MpinTextFour = "";
                    getnewpinentry1.FinFocus = false;

                    PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                    getconfrimpinentry1.MpinTextOne = "";
                    getconfrimpinentry1.MpinTextTwo = "";
                    getconfrimpinentry1.MpinTextThree = "";
                    getconfrimpinentry1.MpinTextFour = "";
                    getconfrimpinentry1.FinFocus = false;
                }
            }
        }


        /// <summary>
        /// Submits a TPIN change with the same checks and request shape as OnChangeMPin, minus the
        /// session timestamp step. A success either finishes the forgot-PIN flow by marking the
        /// user as logged in and registered, or goes straight into the app shell.
        /// </summary>
        private async void OnChangeTPin(object obj)
         {
            PrineRo.Components.FinMpinEntry getcurrentpinentry = currentPinEntry;
            PrineRo.Components.FinMpinEntry getnewpinentry = newPinEntry;
            PrineRo.Components.FinMpinEntry getconfrimpinentry = confirmPinEntry;

            string pass = getcurrentpinentry.GetPin();
            string newpass = getnewpinentry.GetPin();
            string conpass = getconfrimpinentry.GetPin();

            // Same first-failure-wins order as the MPIN checks, with TPIN wording.
            if (pass == null)
            {
                await screen.DisplayAlert("Error", "Please enter the current TPIN", "OK");
            }
            else if (newpass == null)
            {
                await screen.DisplayAlert("Error", "Please enter the new TPIN", "OK");
            }
            else if (conpass == null)
            {
                await screen.DisplayAlert("Error", "Please enter the confirm TPIN", "OK");
            }
            else if (newpass != conpass)
            {
                await screen.DisplayAlert("Error", "New TPIN and confirm TPIN mismatch", "OK");
            }
            else
            {

                // Turned off before the awaits below; the branches inside the try turn it back on.
                ChangePinBtnEnable = false;

                var oldpassword = pass.ToString();
                // Old and confirm TPIN go through the same GeneratePasswordHash as the MPIN flow.
                var encryptedoldtpin = PrineRo.Crypto.CryptoHelpers.GeneratePasswordHash(oldpassword);

                var password = conpass.ToString();
                var encryptedconfirmpin = PrineRo.Crypto.CryptoHelpers.GeneratePasswordHash(password);



                // CustNo is awaited inside the object initializer, outside the try, so a storage
                // failure here escapes the handler with the button still disabled.
                FSwitchTPINChangeRequest fSwitchTPINChangeRequest = new FSwitchTPINChangeRequest()
                {
                    OldTPin = encryptedoldtpin,
                    NewTpin = encryptedconfirmpin,
                    CustNo = await Xamarin.Essentials.SecureStorage.GetAsync("CustomerNumber")
                };

                PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();
                try
                {
                    UserDialogs.Instance.ShowLoading("");

                    fresponse = await restClient.Invoke<FSwitchTPINChangeRequest,
                    FResponse>(fSwitchTPINChangeRequest, HeaderGlobal.Headers, "N");

                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            // Same empty-message substitution as the MPIN flow.
                            fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                            if (fresponse.Error.Code == 0)
                            {
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);

                                // A null body throws on the resultCode read and is handled by the
                                // general catch.
                                if (response.resultCode == 0)
                                {
                                    // The indicator is hidden once, before the split into the two
                                    // success paths.
                                    UserDialogs.Instance.HideLoading();
                                    

                                    // The flag is cleared first so a later TPIN change outside the
                                    // forgot-PIN flow takes the else path.
                                    if(ForgetPinViewModel.LoginforgetTpin == true)
                                    {
                                        ForgetPinViewModel.LoginforgetTpin = false;
                                        ForgetPinVisible = true;
                                        // Logged-in and registered flags are written both to
                                        // SecureStorage and to Helpers.Settings, and the storage
                                        // writes are awaited before the success popup.
                                        await Xamarin.Essentials.SecureStorage.SetAsync("IsLoggedIn", "true");
                                        await Xamarin.Essentials.SecureStorage.SetAsync("IsRegisteredCustomer", "true");
                                        Helpers.Settings.IsLogin = true;
                                        Helpers.Settings.IsRegisteredCustomer = true;
                                        await PopupNavigation.Instance.PushAsync(
                                                                              new SuccessPopup("TPIN changed successfully", 0), true);
                                        ChangePinBtnEnable = true;
                                        // The root becomes a fresh NavigationPage holding
                                        // LoginScreen, replacing this screen entirely.
                                        Application.Current.MainPage = new NavigationPage(new LoginScreen());
                                    }
                                    else
                                    {
                                        // Outside the forgot-PIN flow, only Settings.IsLogin is
                                        // set; SecureStorage is not touched.
                                        await PopupNavigation.Instance.PushAsync(
                                                                      new SuccessPopup("TPIN changed successfully", 0), true);

                                        ChangePinBtnEnable = true;
                                        Helpers.Settings.IsLogin = true;

                                        // The entries are cleared after the root has already been
                                        // swapped to AppShell, so the reset acts on controls of a
                                        // screen that is no longer shown.
                                        Application.Current.MainPage = new AppShell();
                                        ChangePinBtnEnable = true;
                                        ForgetPinVisible = true;

                                        PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                                        getcurrentpinentry1.MpinTextOne = "";
                                        getcurrentpinentry1.MpinTextTwo = "";
                                        getcurrentpinentry1.MpinTextThree = "";
                                        getcurrentpinentry1.MpinTextFour = "";
                                        getcurrentpinentry1.FinFocus = false;

                                        PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                                        getnewpinentry1.MpinTextOne = "";
                                        getnewpinentry1.MpinTextTwo = "";
                                        getnewpinentry1.MpinTextThree = "";
                                        getnewpinentry1.MpinTextFour = "";
                                        getnewpinentry1.FinFocus = false;

                                        PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                                        getconfrimpinentry1.MpinTextOne = "";
                                        getconfrimpinentry1.MpinTextTwo = "";
                                        getconfrimpinentry1.MpinTextThree = "";
                                        getconfrimpinentry1.MpinTextFour = "";
                                        getconfrimpinentry1.FinFocus = false;
                                    }
                                 
                                }
                                else
                                {
                                    // Non-zero resultCode re-enables the button and keeps the
                                    // typed digits.
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(
                                                                          new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    ChangePinBtnEnable = true;
                                }
                            }
                            else
                            {
                                // Non-zero error code shows the server's message and resets the
                                // entries.
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(
                                                                      new ErrorPopup(fresponse.Error.Message, 0), true);

                                ChangePinBtnEnable = true;

                                PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                                getcurrentpinentry1.MpinTextOne = "";
                                getcurrentpinentry1.MpinTextTwo = "";
                                getcurrentpinentry1.MpinTextThree = "";
                                getcurrentpinentry1.MpinTextFour = "";
                                getcurrentpinentry1.FinFocus = false;

                                PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                                getnewpinentry1.MpinTextOne = "";
                                getnewpinentry1.MpinTextTwo = "";
                                getnewpinentry1.MpinTextThree = "";
                                getnewpinentry1.MpinTextFour = "";
                                getnewpinentry1.FinFocus = false;

                                PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                                getconfrimpinentry1.MpinTextOne = "";
                                getconfrimpinentry1.MpinTextTwo = "";
                                getconfrimpinentry1.MpinTextThree = "";
                                getconfrimpinentry1.MpinTextFour = "";
                                getconfrimpinentry1.FinFocus = false;
                            }
                        }
                        else
                        {
                            // Missing Error object: generic popup and full reset.
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(
                                                                  new ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                            ChangePinBtnEnable = true;

                            PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                            getcurrentpinentry1.MpinTextOne = "";
                            getcurrentpinentry1.MpinTextTwo = "";
                            getcurrentpinentry1.MpinTextThree = "";
                            getcurrentpinentry1.MpinTextFour = "";
                            getcurrentpinentry1.FinFocus = false;

                            PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                            getnewpinentry1.MpinTextOne = "";
                            getnewpinentry1.MpinTextTwo = "";
                            getnewpinentry1.MpinTextThree = "";
                            getnewpinentry1.MpinTextFour = "";
                            getnewpinentry1.FinFocus = false;

                            PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                            getconfrimpinentry1.MpinTextOne = "";
                            getconfrimpinentry1.MpinTextTwo = "";
                            getconfrimpinentry1.MpinTextThree = "";
                            getconfrimpinentry1.MpinTextFour = "";
                            getconfrimpinentry1.FinFocus = false;
                        }
                    }
                    else
                    {
                        // No response: generic popup and full reset.
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(
                                                              new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        ChangePinBtnEnable = true;

                        PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                        getcurrentpinentry1.MpinTextOne = "";
                        getcurrentpinentry1.MpinTextTwo = "";
                        getcurrentpinentry1.MpinTextThree = "";
                        getcurrentpinentry1.MpinTextFour = "";
                        getcurrentpinentry1.FinFocus = false;

                        PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                        getnewpinentry1.MpinTextOne = "";
                        getnewpinentry1.MpinTextTwo = "";
                        getnewpinentry1.MpinTextThree = "";
                        getnewpinentry1.MpinTextFour = "";
                        getnewpinentry1.FinFocus = false;

                        PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                        getconfrimpinentry1.MpinTextOne = "";
                        getconfrimpinentry1.MpinTextTwo = "";
                        getconfrimpinentry1.MpinTextThree = "";
                        getconfrimpinentry1.MpinTextFour = "";
                        getconfrimpinentry1.FinFocus = false;
                    }
                }
                catch (RestClientException e)
                {
                    // Transport failure: generic popup, then the button is re-enabled both before
                    // and after clearing the entries.
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(
                                                             new ErrorPopup(AppState.Something_Went_Wrong, 0), true);

                    ChangePinBtnEnable = true;

                    PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                    getcurrentpinentry1.MpinTextOne = "";
                    getcurrentpinentry1.MpinTextTwo = "";
                    getcurrentpinentry1.MpinTextThree = "";
                    getcurrentpinentry1.MpinTextFour = "";
                    getcurrentpinentry1.FinFocus = false;

                    PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                    getnewpinentry1.MpinTextOne = "";
                    getnewpinentry1.MpinTextTwo = "";
                    getnewpinentry1.MpinTextThree = "";
                    getnewpinentry1.MpinTextFour = "";
                    getnewpinentry1.FinFocus = false;

                    PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                    getconfrimpinentry1.MpinTextOne = "";
                    getconfrimpinentry1.MpinTextTwo = "";
                    getconfrimpinentry1.MpinTextThree = "";
                    getconfrimpinentry1.MpinTextFour = "";
                    getconfrimpinentry1.FinFocus = false;

                    ChangePinBtnEnable = true;
                    return;
                }
                catch (Exception e)
                {
                    // Here the error popup is awaited before the loading indicator is hidden, the
                    // reverse of the other branches.
                    await PopupNavigation.Instance.PushAsync(
                                                             new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    UserDialogs.Instance.HideLoading();

                    PrineRo.Components.FinMpinEntry getcurrentpinentry1 = currentPinEntry;
                    getcurrentpinentry1.MpinTextOne = "";
                    getcurrentpinentry1.MpinTextTwo = "";
                    getcurrentpinentry1.MpinTextThree = "";
                    getcurrentpinentry1.MpinTextFour = "";
                    getcurrentpinentry1.FinFocus = false;

                    PrineRo.Components.FinMpinEntry getnewpinentry1 = newPinEntry;
                    getnewpinentry1.MpinTextOne = "";
                    getnewpinentry1.MpinTextTwo = "";
                    getnewpinentry1.MpinTextThree = "";
                    getnewpinentry1.MpinTextFour = "";
                    getnewpinentry1.FinFocus = false;

                    PrineRo.Components.FinMpinEntry getconfrimpinentry1 = confirmPinEntry;
                    getconfrimpinentry1.MpinTextOne = "";
                    getconfrimpinentry1.MpinTextTwo = "";
                    getconfrimpinentry1.MpinTextThree = "";
                    getconfrimpinentry1.MpinTextFour = "";
                    getconfrimpinentry1.FinFocus = false;
                    ChangePinBtnEnable = true;
                }

            }

        }
        
    }

    }
