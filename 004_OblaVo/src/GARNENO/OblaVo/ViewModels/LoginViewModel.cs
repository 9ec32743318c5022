/*
 * Drives the PIN sign-in screen. The constructor copies the screen's PIN entry control and binds
 * six commands to the handlers below. Login hashes the entered PIN and sends it with device
 * details and the stored customer number. On success it saves the token, puts the login response
 * in AppState, starts the inactivity session and makes the app shell the main page. Forgot-PIN
 * validates the customer and can open the reset screen. Network handlers show a loading mask
 * first, and failures blank the four PIN boxes or show a popup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.Crypto;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Interfaces;
using PrineRo.Popup;
using PrineRo.ViewModels;
using PrineRo.Views;
using PrineRo.Views.OtherInfo;
using OblaVo.Globals;
using OblaVo.Models;
using OblaVo.Util;
using OblaVo.Views;
using OblaVo.Views.ForgetPin;
using OblaVo.Views.OtherServices;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using OblaVo.ViewModels;
using OblaVo.Views.OtherInfo;
using PrineRo.Components;

namespace PrineRo.ViewModels
{
    public class LoginViewModel : OblaVo.ViewModels.BaseViewModel
    {
        /// <summary>
        /// Holds the local time of the last successful account refresh as month/day/year with a
        /// 12-hour clock and an AM/PM marker. It is static, so every instance reads the same value.
        /// </summary>
        public static string lastlogin;
        readonly LoginScreen screen;
        public Command LoginCommand { get; }
        public Command OpenAcCommand { get; }
        public Command ApplyForLoanCommand { get; }
        public Command ContactUsCommand { get; }
        public Command HelpCommand { get; }
        public Command ForgetPin { get; }
        /// <summary>
        /// Fallback holder for the access token. In the code shown, it is filled only when
        /// SecureStorage throws NotImplementedInReferenceAssemblyException during login.
        /// </summary>
        static string accesstoken;
        FSwitchLoginValidationsResponse custUpdateResponse;
        /// <summary>
        /// Set to "1" when the forgot-PIN flow starts. Because it is static, the value outlives
        /// this view model and is shared by all instances.
        /// </summary>
        public static string ForgetPinFlag = "";
        double Latitude;
        double Longitude;

        /// <summary>
        /// Bindable PIN text that raises change notification through SetProperty. The login handler
        /// reads the PIN from the entry control, not from this property.
        /// </summary>
        public string Mpin
        {
            get => _mPin;
            set => SetProperty(ref _mPin, value);
        }

        /// <summary>
        /// PIN entry control copied from the screen in the constructor. After a failed login or
        /// refresh, its four text boxes are blanked and FinFocus is cleared, which resets the entry
        /// for another attempt.
        /// </summary>
        FinMpinEntry mpinentry;

        private string _mPin = "";

        /// <summary>
        /// Each command wraps one handler below. The entry reference is copied once here, so the
        /// screen must already have created Mpinentry before it builds this view model.
        /// </summary>
        public LoginViewModel(LoginScreen screen)
        {

            this.screen = screen;
           mpinentry = screen.Mpinentry;
            LoginCommand = new Command(OnLoginClicked);
            ForgetPin = new Command(OnForgetpinClicked);
            OpenAcCommand = new Command(OnClickOpenAc);
            ApplyForLoanCommand = new Command(OnClickApplyForLoan);
            ContactUsCommand = new Command(OnClickContactUs);
            HelpCommand = new Command(OnClickHelp);

        }
        /// <summary>
        /// Starts the forgot-PIN flow. It records the origin and sets the static flag, then sends a
        /// MOBVAL validation for the stored customer number with the KYC and forgot-password flags
        /// on. The reply's error code picks the outcome: 0 clears the login setting, 5001 shows an
        /// invalid-customer popup, 5052 opens the reset screen, 5050, 5051 and 5053 just close the
        /// mask, and any other code shows the server message.
        /// </summary>
        public async void OnForgetpinClicked(object obj)
        {
            WelcomeScreen.commingFrom = "LOGINPAGE";
            ForgetPinFlag = "1";
            try
            {
                FSwitchMobileValidationRequest request;
                FResponse response = null;
               var Mobile = await SecureStorage.GetAsync("MobileNumber");
                var cif = await SecureStorage.GetAsync("CustomerNumber");
                // Headers must be loaded before the call, because the request passes
                // HeaderGlobal.Headers.
                await HeaderGlobal.LoadHeader();
                var imei = await SecureStorage.GetAsync("IMEI");

                request = new FSwitchMobileValidationRequest()
                {
                    Key = "MOBVAL",
                    CustNo = cif,
                    Iskyc = true,
                    isForgotPassword = true
                };
                RestClient client = new RestClient();
                // Each branch below that returns or shows a popup hides this mask first, including
                // both catch blocks.
                UserDialogs.Instance.ShowLoading("", default(MaskType));
                response = await client.Invoke<FSwitchMobileValidationRequest, FResponse>(request, HeaderGlobal.Headers, "N");
                if (response != null)
                {

                    if (response.Error != null)
                    {
                        if (response.Error.Code == 0)
                        {
                            // IsLogin is cleared before the body is parsed. The parsed body is
                            // only checked for null and is not used further.
                            OblaVo.Helpers.Settings.IsLogin = false;
                            var responseBody = JsonConvert.DeserializeObject<ResponseStatus>(response.Body);
                            if (responseBody != null)
                            {
                               UserDialogs.Instance.HideLoading();
                                    return;
                            }
                        }
                        else if (response.Error.Code == 5001)
                        {

                            UserDialogs.Instance.HideLoading();
                            // This code shows a fixed invalid-customer text rather than the
                            // server's message.
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup("Invalid customer", 0), true);
                            return;
                        }
                        else if (response.Error.Code == 5051)
                        {
                            UserDialogs.Instance.HideLoading();
                            return;
                        }
                        else if (response.Error.Code == 5052)
                        {
                            UserDialogs.Instance.HideLoading();
                            // Error.Message is split on '~' and the third piece is parsed as a
                            // JSON list of account details. For example, with "x~y~[{...}]", index
                            // 2 is the list. The first entry's DebitCardNo is passed to
                            // ForgetPinScreen, which replaces the whole main page.
                            List<CCAccountDetails> custUpdateResponse = JsonConvert.DeserializeObject<List<CCAccountDetails>>(response.Error.Message.Split("~")[2]);
                            Application.Current.MainPage = new ForgetPinScreen(custUpdateResponse[0].DebitCardNo);
                            return;
                        }
                        else if (response.Error.Code == 5050)
                        {
                            UserDialogs.Instance.HideLoading();

                            return;
                        }
                        else if (response.Error.Code == 5053)
                        {
                            UserDialogs.Instance.HideLoading();
                            return;
                            
                        }
                        else
                        {
                           UserDialogs.Instance.HideLoading();
                            // Any code not listed above shows the server's message as is.
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message, 0), true);
                        }
                    }
                }
                else
                {
                   UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message, 0), true);
                }
            }
            catch (RestClientException exception)
            {
               UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
            }
            catch (Exception exception)
            {
               UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
            }
        }
        /// <summary>
        /// Reloads account details for the customer already in AppState, using the stored mobile
        /// number. On error code 0, the body replaces AppState.Current.LoginResponse, the
        /// inactivity session restarts, lastlogin is stamped and the app shell becomes the main
        /// page. Any other outcome shows the server message, or the generic text when the message
        /// is empty, and blanks the PIN entry. Both catch blocks do the same cleanup.
        /// </summary>
        public async void onAccountRefreshClicked()
        {
            try
            {
                try
                {
                    RestClient client = new RestClient();
                    // Reading LoginResponse.CustomerNumber needs a prior login. If LoginResponse
                    // is null, the access throws and the inner catch shows the generic error.
                    var request = new FSwitchRefreshAccountDetailsRequest
                    {
                        CustomerNo = AppState.Current.LoginResponse.CustomerNumber,
                        MobileNo = await SecureStorage.GetAsync("MobileNumber")
                    };
                    FSwitchLoginValidationsResponse response;
                    UserDialogs.Instance.ShowLoading("", default(MaskType));
                    FResponse fResponse = null;
                    fResponse = await client.Invoke<FSwitchRefreshAccountDetailsRequest, FResponse>
                        (request, HeaderGlobal.Headers, "N");

                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                // The body is deserialized before the mask is hidden. A malformed
                                // body throws into the inner catch, which hides the mask there.
                                response = JsonConvert.DeserializeObject<FSwitchLoginValidationsResponse>(fResponse.Body);

                                UserDialogs.Instance.HideLoading();
                                Inactivity.AppSessionManager.Instance.StartSession();
                                AppState.setOlderDate = DateTime.Now;
                                AppState.Current.LoginResponse = response;
                                lastlogin = DateTime.Now.ToString("MM/dd/yyyy hh:mm tt");

                                Application.Current.MainPage = new OblaVo.AppShell();
                                AppState.setOlderDate = DateTime.Now;
                            }
                            else if (fResponse.Error.Code == 7999)
                            {
                                // Code 7999 is handled exactly like any other non-zero code: a
                                // message popup, or the generic text for an empty message, then
                                // the PIN boxes are cleared.
                                UserDialogs.Instance.HideLoading();

                                if (fResponse.Error.Message == null || fResponse.Error.Message == "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,
                                        0),
                                        true);
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(
                                        new ErrorPopup(fResponse.Error.Message, 0),
                                        true);
                                }

                                // Blanking all four boxes and clearing FinFocus resets the entry
                                // so the user can type the PIN again.
                                mpinentry.MpinTextOne = "";
                                mpinentry.MpinTextTwo = "";
                                mpinentry.MpinTextThree = "";
                                mpinentry.MpinTextFour = "";
                                mpinentry.FinFocus = false;

                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();

                                if (fResponse.Error.Message == null || fResponse.Error.Message == "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,
                                        0),
                                        true);
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(
                                        new ErrorPopup(fResponse.Error.Message, 0),
                                        true);
                                }

                                mpinentry.MpinTextOne = "";
                                mpinentry.MpinTextTwo = "";
                                mpinentry.MpinTextThree = "";
                                mpinentry.MpinTextFour = "";
                                mpinentry.FinFocus = false;
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();

                            if (fResponse.Error.Message == null || fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,
                                    0),
                                    true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(
                                    new ErrorPopup(fResponse.Error.Message, 0),
                                    true);
                            }

                            mpinentry.MpinTextOne = "";
                            mpinentry.MpinTextTwo = "";
                            mpinentry.MpinTextThree = "";
                            mpinentry.MpinTextFour = "";
                            mpinentry.FinFocus = false;
                        }

                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();

                        if (fResponse.Error.Message == null || fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,
                                0),
                                true);
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0),
                               true);
                        }

                        mpinentry.MpinTextOne = "";
                        mpinentry.MpinTextTwo = "";
                        mpinentry.MpinTextThree = "";
                        mpinentry.MpinTextFour = "";
                        mpinentry.FinFocus = false;
                    }

                }
                catch (Exception exception)
                {
                    UserDialogs.Instance.HideLoading();

                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,
                        0),
                        true);

                    mpinentry.MpinTextOne = "";
                    mpinentry.MpinTextTwo = "";
                    mpinentry.MpinTextThree = "";
                    mpinentry.MpinTextFour = "";
                    mpinentry.FinFocus = false;
                }
            }
            catch (Exception exception)
            {
                UserDialogs.Instance.HideLoading();

                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,
                    0),
                    true);

                mpinentry.MpinTextOne = "";
                mpinentry.MpinTextTwo = "";
                mpinentry.MpinTextThree = "";
                mpinentry.MpinTextFour = "";
                mpinentry.FinFocus = false;
            }
        }


        /// <summary>
        /// Replaces the main page with the Faq screen after recording "FAQLogin" in
        /// WelcomeScreen.commingFrom.
        /// </summary>
        public async void OnClickOpenAc(object obj)
        {
            WelcomeScreen.commingFrom = "FAQLogin";

                Application.Current.MainPage = new Faq();

        }

        /// <summary>
        /// Opens the loan application page in the system browser through Launcher. No state in this
        /// view model changes.
        /// </summary>
        public async void OnClickApplyForLoan(object obj)
        {
            await Launcher.OpenAsync(new Uri("https://bank.example/apply-now"));
        }
        public async void OnClickContactUs(object obj)
        {
            // Hands a chat link with prefilled text to the platform through Device.OpenUri.
            Device.OpenUri(new Uri("https://wa.me/910000000000?text=Hi"));
        }
        public async void OnClickHelp(object obj)
        {
            // Records "contactLogin" as the origin, then shows the contact screen inside a
            // NavigationPage that replaces the main page.
            WelcomeScreen.commingFrom = "contactLogin";
            Application.Current.MainPage = new NavigationPage(new ContactUsScreen());
        }
        /// <summary>
        /// Signs in with the PIN from the four-box entry. It picks the app version for the running
        /// platform, loads headers, hashes the PIN and posts a login request with device details
        /// and the stored customer number. On code 0 with a parsed body, it saves the token and
        /// customer name, sets AppState and opens the app shell. The other outcomes shown blank the
        /// PIN entry and show a popup.
        /// </summary>
        public async void OnLoginClicked(object obj)
        {
            try
            {

                string Version;
                // Only iOS gets its own version string. Every other platform, not just Android,
                // sends the Android one.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    Version = AppGlobals.ApplicationVersionIOS;
                }
                else
                {
                    Version = AppGlobals.ApplicationVersionAndroid;
                }
               // Loaded before the request is built, because Login receives HeaderGlobal.Headers.
               await HeaderGlobal.LoadHeader();

                var mpin = mpinentry.GetPin();
                // Only the output of CryptoHelpers.GeneratePasswordHash goes into the request,
                // never the typed PIN itself.
                var encryptedmpin = CryptoHelpers.GeneratePasswordHash(mpin.ToString());

                RestClient client = new RestClient();
                UserDialogs.Instance.ShowLoading("", default(MaskType));
var custNo = await SecureStorage.GetAsync("CustomerNumber");
                // GetDeviceInfo is called once per field. The guid and fingerprint flags are sent
                // as "N" on this path.
                var response = await client.Login(
                    new FSwitchLoginValidationsRequest
                    {
                        LoginMpin = encryptedmpin,
                        LoginVersion = Version,
                        LoginWithGuid = "N",
                        LoginWithFingurePrint = "N",
                        Model = DeviceInfoUtil.GetDeviceInfo().Model,
                        Manufacturer = DeviceInfoUtil.GetDeviceInfo().Manufacturer,
                        Name = DeviceInfoUtil.GetDeviceInfo().Name,
                        VersionString = DeviceInfoUtil.GetDeviceInfo().Version,
                        CustNo = custNo,
                        Platform = DeviceInfoUtil.GetDeviceInfo().Platform.ToString()
                    },
                    HeaderGlobal.Headers);

                if (response != null)
                {
                    if (response.Error != null)
                    {
                        // Null or empty messages are replaced with the generic AppState text up
                        // front, so every popup below has text to show.
                        response.Error.Message = response.Error.Message == "" || String.IsNullOrEmpty(response.Error.Message) ? AppState.Something_Went_Wrong : response.Error.Message;
                        if (response.Error.Code == 0)
                        {
                            FSwitchLoginValidationsResponse loginResponses =
                                JsonConvert.DeserializeObject<FSwitchLoginValidationsResponse>(response.Body);

                            if (loginResponses != null)
                            {
                                // An empty token only raises this popup. Execution continues, so
                                // the token write, session start and shell navigation below still
                                // run.
                                if (string.IsNullOrEmpty(loginResponses.AccessToken))
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup("No Access Token received", 0), true);
                                }
                                // Xamarin.Essentials throws
                                // NotImplementedInReferenceAssemblyException where no platform
                                // implementation is present. In that case the token is kept in the
                                // static field instead. Other exceptions reach the outer general
                                // catch.
                                try
                                {
                                    await SecureStorage.SetAsync("accessToken", loginResponses.AccessToken);
                                }
                                catch (NotImplementedInReferenceAssemblyException ex)
                                {
                                    accesstoken = loginResponses.AccessToken;
                                }
                                AppState.Session_timeout_duration = 2;

                                // The customer name from the reply is stored under "UserName" in
                                // SecureStorage.
                                await SecureStorage.SetAsync("UserName", loginResponses.CustomerName);

                                // The response must be in AppState before the shell opens. The
                                // account refresh handler later reads its CustomerNumber from
                                // here.
                                AppState.Current.LoginResponse = loginResponses;

                                PrineRo.Inactivity.AppSessionManager.Instance.StartSession();
                                AppState.setOlderDate = DateTime.Now;
                                PrineRo.Views.DashboardScreen.onApearingcheck = "1";
                                // Replacing MainPage makes the shell the new root, so the login
                                // screen is no longer on any navigation stack.
                                Application.Current.MainPage = new OblaVo.AppShell();
                            }
                            else
                            {
                                if (response.Error.Code == 3008)
                                {
                                    mpinentry.MpinTextOne = "";
                                    mpinentry.MpinTextTwo = "";
                                    mpinentry.MpinTextThree = "";
                                    mpinentry.MpinTextFour = "";
                                    mpinentry.FinFocus = false;
                                    UserDialogs.Instance.HideLoading();
                                    if (Device.RuntimePlatform == Device.iOS)
                                    {
                                        await Application.Current.MainPage.DisplayAlert(PrineRo.FHttpClient.AppState.AppState.BankName, "You are using an outdated application. Please update it from App Store", "Ok");
                                        DependencyService.Get<IHelper>().NavigateToPlayStore();
                                    }
                                    else if (Device.RuntimePlatform == Device.Android)
                                    {
                                        await Application.Current.MainPage.DisplayAlert(PrineRo.FHttpClient.AppState.AppState.BankName, "You are using an outdated application. Please update it from Play Store", "Ok");
                                        DependencyService.Get<IHelper>().NavigateToPlayStore();
                                    }
                                }
                                else
                                {
                                    // A parsed-null body lands here and shows the error message,
                                    // which at this point holds the generic text or the server's
                                    // message.
                                    mpinentry.MpinTextOne = "";
                                    mpinentry.MpinTextTwo = "";
                                    mpinentry.MpinTextThree = "";
                                    mpinentry.MpinTextFour = "";
                                    mpinentry.FinFocus = false;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message, 0), true);
                                }
                            }
                        }
                        else
                        {
                            mpinentry.MpinTextOne = "";
                            mpinentry.MpinTextTwo = "";
                            mpinentry.MpinTextThree = "";
                            mpinentry.MpinTextFour = "";
                            mpinentry.FinFocus = false;
                           UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        mpinentry.MpinTextOne = "";
                        mpinentry.MpinTextTwo = "";
                        mpinentry.MpinTextThree = "";
                        mpinentry.MpinTextFour = "";
                        mpinentry.FinFocus = false;
                       UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message, 0), true);
                    }
                }
                else
                {
                    mpinentry.MpinTextOne = "";
                    mpinentry.MpinTextTwo = "";
                    mpinentry.MpinTextThree = "";
                    mpinentry.MpinTextFour = "";
                    mpinentry.FinFocus = false;
                   UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message, 0), true);
                }
            }
            catch (RestClientException exception)
            {
               // RestClientException is caught before the general handler, as C# requires the more
               // specific catch to come first. Both end with the generic popup and a PIN reset.
               UserDialogs.Instance.HideLoading();
                mpinentry.MpinTextOne = "";
                mpinentry.MpinTextTwo = "";
                mpinentry.MpinTextThree = "";
                mpinentry.MpinTextFour = "";
                mpinentry.FinFocus = false;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
            }
            catch (Exception exception)
            {
                // Here the popup is pushed before the loading mask is hidden, the reverse of the
                // order used on the other paths.
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 0), true);
               UserDialogs.Instance.HideLoading();
                mpinentry.MpinTextOne = "";
                mpinentry.MpinTextTwo = "";
                mpinentry.MpinTextThree = "";
                mpinentry.MpinTextFour = "";
                mpinentry.FinFocus = false;
            }
        }
    }
}
