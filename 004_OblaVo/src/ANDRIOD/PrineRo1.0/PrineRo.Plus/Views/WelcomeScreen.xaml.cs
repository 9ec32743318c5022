/*
 * A Xamarin.Forms welcome page that makes the user accept terms, asks for phone, SMS and location
 * permissions, and stores location and device identifiers before moving on to device binding. A
 * tap on proceed first goes to proceedBtn_Clicked, which checks the terms checkbox. It then calls
 * proceedBtn_ButtonClicked, which runs checkPermissionNew, then getGeoLocation, then the
 * platform-specific identifier reads, and finally pushes DeviceBindingScreen. Results are shared
 * through static AppState fields and SecureStorage keys. The proceed button's IsEnabled flag
 * blocks repeat taps while the flow runs, and OnAppearing turns it back on.
 */
using PrineRo.FHttpClient.AppState;
using OblaVo.DependencyServices;
using OblaVo.IHelpers;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomeScreen : ContentPage
    {
        public INavigationService NavigationService { get; private set; }
        public static string commingFrom;
        public WelcomeScreen()
        {
            InitializeComponent();
            // The navigation service is resolved once per page instance from the Xamarin.Forms
            // DependencyService.
            NavigationService = DependencyService.Get<INavigationService>();
            NavigationPage.SetBackButtonTitle(this, "");
            // With the back button hidden, the user cannot go back to the previous page from here.
            NavigationPage.SetHasBackButton(this, false);
            // Each new instance starts unchecked, so consent must be given again every time the
            // page is built.
            termsnconditionCheck.Checked = false;
        }

        private void FinCheckbox_CheckSwitch(object sender, CheckedChangedEventArgs e)
        {
        }
        async void proceedBtn_ButtonClicked(object sender, EventArgs e)
        {   
            try{
                // Disabling the button first stops a second tap from starting a parallel flow
                // while the awaits below are pending.
                proceedBtn.IsEnabled = false;
                await checkPermissionNew();
                UserDialogs.Instance.ShowLoading();
                await getGeoLocation();
                // On iOS, the device ID, two SIM values and an imei value are all read into
                // AppState. On Android, only the device ID is read.
                if (Device.RuntimePlatform == "iOS")
               {
                   AppState.deviceId = DependencyService.Get<IPlatFormHelper>().Get_DeviceID();
                   AppState.imei0 = DependencyService.Get<ITelePhoney>().Get_SIM1();
                   AppState.imei1 = DependencyService.Get<ITelePhoney>().Get_SIM2();
                   AppState.imei = DependencyService.Get<IPlatFormHelper>().imei_get();
                }
                else
                {
                    // Both SDK ranges read the ID through the platform helper. They save it under
                    // the "IMEI" key with a discarded task, so the flow does not wait for the
                    // write.
                    if (Convert.ToInt32(Android.OS.Build.VERSION.SdkInt) >= 29)
                    {
                        AppState.deviceId = DependencyService.Get<IPlatFormHelper>().Get_DeviceID();
                        _ = SecureStorage.SetAsync("IMEI", AppState.deviceId);
                    }
                    else
                    {
                        AppState.deviceId = DependencyService.Get<IPlatFormHelper>().Get_DeviceID();
                        _ = SecureStorage.SetAsync("IMEI", AppState.deviceId);
                    }
                }

                AppState.setOlderDate = DateTime.Now;
            
                var nagigationStack=Navigation.NavigationStack;
                // The last entry is the page on top. For example, a stack of [WelcomeScreen] has
                // Count 1, index 0 gives WelcomeScreen, and the push happens. If
                // DeviceBindingScreen is already on top, nothing is pushed twice.
                var lastPage = nagigationStack[nagigationStack.Count - 1];
                var lastPageType = lastPage.GetType();
                if (lastPageType != typeof(DeviceBindingScreen))
                {
                    await Navigation.PushAsync(new DeviceBindingScreen());
                }
                proceedBtn.IsEnabled = true;
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception)
            {
                // On any failure, the button and loading dialog are reset so the user can tap
                // proceed again.
                proceedBtn.IsEnabled = true;
                UserDialogs.Instance.HideLoading();
            }
        }

        /// <summary>
        /// A status of Denied or Unknown triggers one system request and returns its result. Any
        /// other status, such as Granted, is returned without asking.
        /// </summary>
        public async Task<PermissionStatus> CheckAndRequestPhonePermission()
        {
            PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.Phone>();

            // If we're not allowed to use it, then optionally you can request it.
            if (status == PermissionStatus.Denied || status == PermissionStatus.Unknown)
            {
                status = await Permissions.RequestAsync<Permissions.Phone>();
            }
            return status;
        }
        public async Task<PermissionStatus> CheckAndRequestSMSPermission()
        {
            PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.Sms>();

            // If we're not allowed to use it, then optionally you can request it.
            if (status == PermissionStatus.Denied || status == PermissionStatus.Unknown)
            {
                status = await Permissions.RequestAsync<Permissions.Sms>();
            }
            return status;
        }

        public async Task<PermissionStatus> CheckAndRequestLocationWhenInUsePermission()
        {
            PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

            // If we're not allowed to use it, then optionally you can request it.
            if (status == PermissionStatus.Denied || status == PermissionStatus.Unknown)
            {
                status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            }
            return status;
        }

        /// <summary>
        /// Permissions are asked for in a fixed order: phone, then SMS, then location. A Denied
        /// result shows the alert and asks the platform helper to close the app. Exceptions are
        /// caught here, so the caller's flow continues.
        /// </summary>
        public async Task checkPermissionNew()
        {
            try
            {
                 var statusForPhone = await CheckAndRequestPhonePermission();
                if (statusForPhone == PermissionStatus.Denied)
                {
                    await DisplayAlert(AppState.BankName, "In Order to use the app you need to Accept the permission !!!", "OK");
                   DependencyService.Get<IPlatFormHelper>().CloseApp();
                }
                var statusForSMS = await CheckAndRequestSMSPermission();
                if (statusForSMS == PermissionStatus.Denied)
                {
                    await DisplayAlert(AppState.BankName, "In Order to use the app you need to Accept the permission !!!", "OK");
                    DependencyService.Get<IPlatFormHelper>().CloseApp();
                }
                var statusForLocaton = await CheckAndRequestLocationWhenInUsePermission();
                if (statusForLocaton == PermissionStatus.Denied)
                {
                    await DisplayAlert(AppState.BankName, "In Order to use the app you need to Accept the permission !!!", "OK");
                    DependencyService.Get<IPlatFormHelper>().CloseApp();
                }
            }
            catch (Exception d)
            {

            }

        }

        async void Privacy_Policy_Tapped(object sender, System.EventArgs e)
        {

            // Launcher hands the privacy policy address to the system, which opens it outside the
            // app.
            await Launcher.OpenAsync(new Uri("https://ruralbank.example/privacypolicy"));
        }
        void exitBtn_ButtonClicked(object sender, EventArgs e)
        {
            // Exiting goes through the same platform helper that the permission checks use.
            DependencyService.Get<IPlatFormHelper>().CloseApp();
        }

        async void FinTertiaryButton_TertiaryButtonTap(object sender, System.EventArgs e)
        {
            await Launcher.OpenAsync(new Uri("https://ruralbank.example/privacypolicy"));
        }

        /// <summary>
        /// Requests one position at medium accuracy with a 10-second timeout. If it gets one, it
        /// stores latitude and longitude as strings. A null location leaves any earlier stored
        /// values in place. All exceptions are caught, so proceeding works without coordinates.
        /// </summary>
        public async Task getGeoLocation()
        {
            try
            {
                var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(10));
                var cts = new System.Threading.CancellationTokenSource();
                var location = await Geolocation.GetLocationAsync(request, cts.Token);

                if (location != null)
                {
                    Console.WriteLine($"Latitude: {location.Latitude}, Longitude: {location.Longitude}, Altitude: {location.Altitude}");
                    if (location != null)
                    {
                        // double.ToString uses the current culture, so 12.5 may be saved as "12,5"
                        // on some devices. Readers of these keys must parse them the same way.
                        await SecureStorage.SetAsync("Latitude", location.Latitude.ToString());
                        await SecureStorage.SetAsync("Longitude", location.Longitude.ToString());
                    }
                }
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                ((FeatureNotSupportedException)fnsEx).ToString();
                // Handle not supported on device exception
            }
            catch (FeatureNotEnabledException fneEx)
            {
                ((FeatureNotEnabledException)fneEx).ToString();
                // Handle not enabled on device exception
            }
            catch (PermissionException pEx)
            {
                ((PermissionException)pEx).ToString();
                // Handle permission exception
            }
            catch (Exception ex)
            {
                ex.ToString();
                // Handle exception that may have occurred in geolocation code
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This re-enables proceed when the page shows again, for example after the user
            // returns from DeviceBindingScreen.
            proceedBtn.IsEnabled = true;
        }

        private async void  proceedBtn_Clicked(object sender, EventArgs e)
        {
            // This is the terms gate. Without the checkbox, the user only sees an alert and the
            // permission flow never starts.
            if (termsnconditionCheck.Checked == false)
            {
                await DisplayAlert(AppState.BankName, "Please accept the Terms and Condition to Proceed ", "OK");
                return;
            }
            else
            {
                // The call is not awaited. proceedBtn_ButtonClicked is async void, catches its own
                // exceptions and manages the button state itself.
                proceedBtn_ButtonClicked(sender, e);
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // This opens the site address in the system's default handler.
            await Xamarin.Essentials.Launcher.OpenAsync(new System.Uri("https://ruralbank.example/"));
        }
    }
}
