/*
 * Runs the login screen of the mobile banking app. It shows the second word of the stored customer
 * name and the profile picture, reacts to a completed MPIN entry, and offers a biometric login. A
 * completed MPIN is handed to a LoginViewModel. The biometric path first authenticates on the
 * device with CrossFingerprint, then posts a login-validation request through RestClient with
 * headers loaded by HeaderGlobal. On error code zero the parsed login response goes into AppState
 * and the app's main page becomes the shell; other outcomes clear the MPIN boxes, hide the loading
 * dialog and show an alert or error popup.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.FHttpClient;
using ElveTro.Models;
using PrineRo.ViewModels;
using Newtonsoft.Json;
using Plugin.Fingerprint.Abstractions;
using Plugin.Fingerprint;
using PrineRo.Inactivity;
using Plugin.Connectivity;
using Xamarin.CommunityToolkit.UI.Views;
using PrineRo.FHttpClient.AppState;
using OblaVo.Util;
using OblaVo.Globals;
using PrineRo.Popup;
using OblaVo.DependencyServices;
using System.Net.Http;
using System.Net.NetworkInformation;
using Xamarin.Essentials;
using PrineRo.Interfaces;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Services;
using System.Data.SqlTypes;
using Rg.Plugins.Popup.Pages;
using DateTime = System.DateTime;
using PrineRo.Components;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginScreen : ContentPage
    {
        /// <summary>
        /// Resolved from DependencyService at the end of constructor setup, after the profile name
        /// lookup has started.
        /// </summary>
        public IAlertService AlertService { get; private set; }
        /// <summary>
        /// Assigned from the XAML mpinentry control in InitializeScreen before the view model is
        /// created, so it is already set when LoginViewModel receives this page.
        /// </summary>
        public FinMpinEntry Mpinentry
        {
            get;set;
        }
        List<string> Name = new List<string>();
        OblaVo.ViewModels.DeviceBindingViewModel _devicebindingviewmodel= new OblaVo.ViewModels.DeviceBindingViewModel();

        /// <summary>
        /// Order matters: InitializeComponent creates the named controls (mpinentry, userName,
        /// frame, img) that every later step reads or writes.
        /// </summary>
        public LoginScreen()
        {
            InitializeComponent();

            // On Android at SDK level 35 or above, the page gets 20 units of top padding and 50 of
            // bottom padding; other platforms and lower levels keep their existing padding.
            if (Device.RuntimePlatform == "Android"
                && (Convert.ToInt32(Android.OS.Build.VERSION.SdkInt) >= 35))
            {
                this.Padding = new Thickness(0, 20, 0, 50);
            }

            InitializeScreen();

            // Hides the back button and its title so the navigation bar offers no way back from
            // login; the hardware back key is handled separately in OnBackButtonPressed.
            NavigationPage.SetBackButtonTitle(this, "");
            NavigationPage.SetHasBackButton(this, false);
            // CustName is async void and is not awaited, so the constructor carries on while the
            // name is read from SecureStorage.
            CustName();
            // Alpha 0.9 makes the frame a nearly opaque black.
            frame.BackgroundColor = Color.FromRgba(0, 0, 0, 0.9);
            AlertService = DependencyService.Get<IAlertService>();

            // Every value event from the MPIN control goes to Mpin_FinTextValueEntered, which
            // starts a login only once the fourth box is filled.
            this.mpinentry.FinTextValueEntered += Mpin_FinTextValueEntered;
            // setProfile is async void, so this catch only sees exceptions thrown before its first
            // await; later ones end in setProfile's own catch.
            try
            {
                setProfile();
            }
            catch(Exception e)
            {
                e.Message.ToString();
            }
        }
        /// <summary>
        /// Fills the greeting label from the UserName secure-storage entry and mirrors it into
        /// AppState.UserFirstName.
        /// </summary>
        private async void CustName()
        {
            try
            {
                if ((SecureStorage.GetAsync("UserName")) == null)
                {
                    userName.Text = "User";
                }
                else
                {
                    // Takes the second space-separated word, so a stored "A B C" shows "B". A
                    // one-word or missing name makes the indexing or Split throw, and the catch
                    // below falls back to "User".
                    string name = await SecureStorage.GetAsync("UserName");
                    var y = name.Split(" ");
                    userName.Text = y[1];
                    AppState.UserFirstName = userName.Text;
                }
            }
            catch (Exception e)
            {
                userName.Text = "User";
            } 
        }
        /// <summary>
        /// Must run after InitializeComponent, because it copies the generated mpinentry field into
        /// the Mpinentry property.
        /// </summary>
        private void InitializeScreen()
        {
            Mpinentry = mpinentry;
            // Each construction of the page binds a new LoginViewModel that is given this page.
            BindingContext = new LoginViewModel(this);
        }

        private async void Mpin_FinTextValueEntered(object sender, EventArgs e)
        {
            // An empty fourth box means the MPIN is incomplete and nothing happens. Once it is
            // filled, a separate LoginViewModel built on this page performs the login, not the one
            // set as BindingContext.
            if (mpinentry.MpinTextFour != "")
            {
                LoginViewModel s = new LoginViewModel(this);
                s.OnLoginClicked(sender);
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
           
        }

      /// <summary>
      /// Picks the image source per platform from the ProfilePic entry. Android uses the stored
      /// value only when one is present and leaves the image unchanged otherwise. iOS falls back to
      /// profileios.png, and other platforms fall back to avatar.png. Any exception is swallowed by
      /// the empty catch.
      /// </summary>
      public async void setProfile()
        {
           try
           {
                string profilePic = await SecureStorage.GetAsync("ProfilePic");
                if (Device.RuntimePlatform == "Android")
                {
                    if ((!string.IsNullOrEmpty(profilePic)))
                    {
                        // Reads the key again instead of reusing profilePic; the two match unless
                        // storage changed between the reads. A stored picture also sets
                        // AppState.gallerychecker.
                        img.Source = await SecureStorage.GetAsync("ProfilePic");
                        AppState.gallerychecker = true;
                    }
                }
                else if(Device.RuntimePlatform == "iOS")
                {
                    if (!string.IsNullOrEmpty(profilePic))
                    {
                        img.Source = profilePic;
                    }
                    else
                    {
                        img.Source = "profileios.png";
                    }
                }
                else
                {
                    if ((!string.IsNullOrEmpty(profilePic)))
                    {
                        img.Source = await SecureStorage.GetAsync("ProfilePic");
                        AppState.gallerychecker = true;

                    }
                    else
                    {
                        img.Source = "avatar.png";
                    }
                   
                }
           }
            catch (Exception ex)
           {
            }
        }
       /// <summary>
       /// Blanks the first three MPIN boxes whenever the page is hidden, so returning to it needs
       /// the digits entered again.
       /// </summary>
       protected override void OnDisappearing()
        {
            mpinentry.MpinTextOne = "";
            mpinentry.MpinTextTwo = "";
            mpinentry.MpinTextThree = "";
        }

      /// <summary>
      /// Biometric login. If no biometric is available, or the prompt does not authenticate, the
      /// method returns with no message. Otherwise it sends a server login flagged as fingerprint
      /// login, with an empty MPIN and the stored CustomerNumber.
      /// </summary>
      private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
       {
            bool isAvailable = await CrossFingerprint.Current.IsAvailableAsync(true);
            if (isAvailable)
            {

                // Title and reason text shown by the system biometric prompt.
                var request = new AuthenticationRequestConfiguration("Mobile Banking", "Login using Your Biometrics");
                var result = await CrossFingerprint.Current.AuthenticateAsync(request);
                if (result.Authenticated)
                {
                    try
                    {
                        // Headers must be loaded first, because HeaderGlobal.Headers is passed to
                        // both server calls below.
                        await HeaderGlobal.LoadHeader();
                        string version;
                        // The version string comes from AppGlobals per platform and is sent as
                        // LoginVersion; a 3008 reply makes this handler show the
                        // outdated-application message.
                        if (Device.RuntimePlatform == "iOS")
                        {
                            version = (AppGlobals.ApplicationVersionIOS);
                        }
                        else
                        {
                            version = AppGlobals.ApplicationVersionAndroid;
                        }
                        var client = new RestClient();
                        // The loading dialog stays up until a failure branch or the info popup
                        // hides it; on success the page is replaced instead.
                        UserDialogs.Instance.ShowLoading("Authenticating..");
                        //Send request and await response
                        var response = await client.Login(new FSwitchLoginValidationsRequest()
                        {
                            LoginMpin ="",
                            LoginVersion = version,
                            LoginWithGuid = "N",
                            LoginWithFingurePrint="Y",
                            Model= DeviceInfoUtil.GetDeviceInfo().Model,
                            Manufacturer= DeviceInfoUtil.GetDeviceInfo().Manufacturer,
                            Name= DeviceInfoUtil.GetDeviceInfo().Name,
                            VersionString= DeviceInfoUtil.GetDeviceInfo().Version,
                            Platform= DeviceInfoUtil.GetDeviceInfo().Platform.ToString(),
                            CustNo = await SecureStorage.GetAsync("CustomerNumber")
                        }, HeaderGlobal.Headers);

                        // A null response, a null Error and a thrown exception all end the same
                        // way: clear the four boxes, drop focus, hide loading and show the generic
                        // error popup. Any other non-zero code except 3008 shows the server's own
                        // message.
                        if (response != null)
                        {
                            if (response.Error != null)
                            {
                                if (response.Error.Code == 0)
                                {
                                    // The parsed body supplies the mobile number and customer
                                    // number for the follow-up account-details request, which is
                                    // marked as KYC and non-corporate.
                                    FSwitchLoginValidationsResponse loginResponses = JsonConvert.DeserializeObject<FSwitchLoginValidationsResponse>(response.Body);
                                    if (loginResponses != null)
                                    {
                                        GetAccountDetailsRequest request1 = new GetAccountDetailsRequest();
                                        request1.MobileNumber = loginResponses.MobileNo;
                                        request1.CustNo = loginResponses.CustomerNumber;
                                        request1.IsKYC = true;
                                        request1.isCorporate = false;
                                        var responses = await client.Invoke<GetAccountDetailsRequest, FResponse>(request1, HeaderGlobal.Headers, "N");
                                        if(responses!=null)
                                        {
                                            if(responses.Error != null)
                                            {
                                                if (responses.Error.Code == 0)
                                                {
                                                    try
                                                    {
                                                       // A zero code with a message other than "Success" is
                                                       // shown in an info popup. In every case, including a
                                                       // null or failed account-details reply, the flow
                                                       // goes on to the shell below.
                                                       if (responses.Error.Message != "Success")
                                                        {
                                                            UserDialogs.Instance.HideLoading();
                                                            await PopupNavigation.Instance.PushAsync(new OblaVo.Popup.InfoPopup(responses.Error.Message, 0));
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Only exceptions from hiding the dialog or pushing
                                                        // the info popup reach here; the login still
                                                        // proceeds afterwards.
                                                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                                                    }
                                                }
                                            }
                                        }
                                        // Sets the dashboard flag, stores the login response,
                                        // records the login time in AppState.setOlderDate and
                                        // starts the AppSessionManager session before swapping
                                        // MainPage to the shell.
                                        DashboardScreen.onApearingcheck = "1";
                                        AppState.Current.LoginResponse = loginResponses;
                                        AppState.setOlderDate = DateTime.Now;
                                        AppSessionManager.Instance.StartSession();
                                        Application.Current.MainPage = new OblaVo.AppShell() { };
                                    }
                                }
                                else if ((int)response.Error.Code == 3008)
                                {
                                    // Clears all four MPIN boxes and drops focus. The same reset
                                    // appears in every failure branch of this method.
                                    mpinentry.MpinTextOne = "";
                                    mpinentry.MpinTextTwo = "";
                                    mpinentry.MpinTextThree = "";
                                    mpinentry.MpinTextFour = "";
                                    mpinentry.FinFocus = false;
                                    UserDialogs.Instance.HideLoading();
                                    // iOS and Android each show their outdated-application alert
                                    // and then call IHelper.NavigateToPlayStore; any other
                                    // platform gets neither.
                                    if (Device.RuntimePlatform == "iOS")
                                    {
                                        await Application.Current.MainPage.DisplayAlert(AppState.BankName, "You are using an outdated application. Please update it from App Store", "Ok");
                                        DependencyService.Get<IHelper>().NavigateToPlayStore();
                                    }
                                    else if (Device.RuntimePlatform == "Android")
                                    {
                                        await Application.Current.MainPage.DisplayAlert(AppState.BankName, "You are using an outdated application. Please update it from Play Store", "Ok");
                                        DependencyService.Get<IHelper>().NavigateToPlayStore();
                                    }

                                }
                                else
                                {
                                    // Any other non-zero code shows the server's error message.
                                    mpinentry.MpinTextOne = "";
                                    mpinentry.MpinTextTwo = "";
                                    mpinentry.MpinTextThree = "";
                                    mpinentry.MpinTextFour = "";
                                    mpinentry.FinFocus = false;
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(response.Error.Message, 0));

                                }


                            }
                            else
                            {
                                // A response with no Error object is treated as an unknown
                                // failure.
                                mpinentry.MpinTextOne = "";
                                mpinentry.MpinTextTwo = "";
                                mpinentry.MpinTextThree = "";
                                mpinentry.MpinTextFour = "";
                                mpinentry.FinFocus = false;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));


                            }
                        }
                        else
                        {
                            // A null response from Login gets the same reset and generic popup.
                            mpinentry.MpinTextOne = "";
                            mpinentry.MpinTextTwo = "";
                            mpinentry.MpinTextThree = "";
                            mpinentry.MpinTextFour = "";
                            mpinentry.FinFocus = false;
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));

                        }
                    }
                    catch (RestClientException ex)
                    {

                        // A RestClientException and any other exception lead to the same outcome;
                        // the general catch just shows the popup before resetting the boxes.
                        mpinentry.MpinTextOne = "";
                        mpinentry.MpinTextTwo = "";
                        mpinentry.MpinTextThree = "";
                        mpinentry.MpinTextFour = "";
                        mpinentry.FinFocus = false;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                        mpinentry.MpinTextOne = "";
                        mpinentry.MpinTextTwo = "";
                        mpinentry.MpinTextThree = "";
                        mpinentry.MpinTextFour = "";
                        mpinentry.FinFocus = false;

                    }
                }

            }
        }

        /// <summary>
        /// Runs only the server half of biometric login, with no device prompt. Unlike the tap
        /// handler, it sends no CustNo and skips the account-details call, the session start and
        /// the dashboard flag. On code zero it only stores the response and swaps in the shell.
        /// </summary>
        public async void FingerPrintSuccess()
         {
            try
            {
                // Headers are loaded before the request because HeaderGlobal.Headers travels with
                // it.
                await HeaderGlobal.LoadHeader();
                var client = new RestClient();
                string version;
                if (Device.RuntimePlatform == "iOS")
                {
                    version = (AppGlobals.ApplicationVersionIOS);
                }
                else
                {
                    version = AppGlobals.ApplicationVersionAndroid;
                }
                // Shows the loading indicator with no text.
                UserDialogs.Instance.ShowLoading("");
                //Send request and await response
                var response = await client.Login(new FSwitchLoginValidationsRequest()
                {
                    LoginMpin = "",
                    LoginVersion = version,
                    LoginWithGuid = "N",
                    LoginWithFingurePrint = "Y",
                    Model = DeviceInfoUtil.GetDeviceInfo().Model,
                    Manufacturer = DeviceInfoUtil.GetDeviceInfo().Manufacturer,
                    Name = DeviceInfoUtil.GetDeviceInfo().Name,
                    VersionString = DeviceInfoUtil.GetDeviceInfo().Version,
                    Platform = DeviceInfoUtil.GetDeviceInfo().Platform.ToString(),
                }, HeaderGlobal.Headers);

                if (response != null)
                {
                    if (response.Error != null)
                    {
                        if (response.Error.Code == 0)
                        {
                            // The parsed body is stored in AppState as is, then MainPage becomes
                            // the shell.
                            FSwitchLoginValidationsResponse loginResponses = JsonConvert.DeserializeObject<FSwitchLoginValidationsResponse>(response.Body);
                            AppState.Current.LoginResponse = loginResponses;
                            Application.Current.MainPage = new OblaVo.AppShell() { };                           
                        }
                        else if ((int)response.Error.Code == 3008)
                        {
                            // Code 3008 clears the MPIN, then shows the platform's
                            // outdated-application alert and calls IHelper.NavigateToPlayStore.
                            mpinentry.MpinTextOne = "";
                            mpinentry.MpinTextTwo = "";
                            mpinentry.MpinTextThree = "";
                            mpinentry.MpinTextFour = "";
                            mpinentry.FinFocus = false;
                            UserDialogs.Instance.HideLoading();
                            if (Device.RuntimePlatform == "iOS")
                            {
                                await Application.Current.MainPage.DisplayAlert(AppState.BankName, "You are using an outdated application. Please update it from App Store", "Ok");
                                DependencyService.Get<IHelper>().NavigateToPlayStore();
                            }
                            else if (Device.RuntimePlatform == "Android")
                            {
                                await Application.Current.MainPage.DisplayAlert(AppState.BankName, "You are using an outdated application. Please update it from Play Store", "Ok");
                                DependencyService.Get<IHelper>().NavigateToPlayStore();
                            }
                        }
                        else
                        {
                            // Other non-zero codes reset the entry and show the server's message.
                            mpinentry.MpinTextOne = "";
                            mpinentry.MpinTextTwo = "";
                            mpinentry.MpinTextThree = "";
                            mpinentry.MpinTextFour = "";
                            mpinentry.FinFocus = false;
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(response.Error.Message, 0));
                        }

                    }
                    else
                    {
                        // A missing Error object gets the generic error popup.
                        mpinentry.MpinTextOne = "";
                        mpinentry.MpinTextTwo = "";
                        mpinentry.MpinTextThree = "";
                        mpinentry.MpinTextFour = "";
                        mpinentry.FinFocus = false;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                    }
                }
                else
                {
                    // A null response gets the generic error popup.
                    mpinentry.MpinTextOne = "";
                    mpinentry.MpinTextTwo = "";
                    mpinentry.MpinTextThree = "";
                    mpinentry.MpinTextFour = "";
                    mpinentry.FinFocus = false;
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
                }
            }
            catch (RestClientException ex)
            {
                // Both catches reset the MPIN and show the generic error popup in the same order.
                mpinentry.MpinTextOne = "";
                mpinentry.MpinTextTwo = "";
                mpinentry.MpinTextThree = "";
                mpinentry.MpinTextFour = "";
                mpinentry.FinFocus = false;
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
            }
            catch (Exception ex)
            {
                mpinentry.MpinTextOne = "";
                mpinentry.MpinTextTwo = "";
                mpinentry.MpinTextThree = "";
                mpinentry.MpinTextFour = "";
                mpinentry.FinFocus = false;
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0));
            }
        }

        private async void ImageButton_Clicked(object sender, EventArgs e)
        {
            // Replaces the whole navigation root with MobileNumberVerificationScreen, passing
            // "Switch User", so this login page is not left on a back stack.
            Application.Current.MainPage = new NavigationPage(new OblaVo.Views.MobileNumberVerificationScreen("Switch User"));
        }

        protected override bool OnBackButtonPressed()
        {
            // The current time is stored in AppState.setOlderDate before the exit question is
            // asked.
            AppState.setOlderDate = System.DateTime.Now;
            // DisplayAlert is not awaited. Its continuation reads the Yes/No answer and calls
            // IHelper.CloseApp only on Yes, so No leaves the page open.
            DisplayAlert(AppState.BankName, "Do you want to exit?", "Yes", "No").ContinueWith(task => {
                if (task.Result)
                {
                    DependencyService.Get<IHelper>().CloseApp();
                }
            });
            // Returning true marks the back press as handled, so the default back navigation never
            // runs, whatever the answer.
            return true;
        }

        private async void FinTertiaryButton_Tapped(object sender, EventArgs e)
        {
            // Opens the net banking website in the system browser through Launcher; the app stays
            // on this page.
            await Launcher.OpenAsync(new Uri("https://netbanking.bank.example/"));
        
        }
    }
    
}
