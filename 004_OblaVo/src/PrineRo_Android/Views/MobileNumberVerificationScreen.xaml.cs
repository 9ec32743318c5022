/*
 * Shows a mobile-number verification page and makes sure a device location has been captured
 * before the user goes on. The constructor sets the title, binds a fresh
 * MobileNumberVerificationViewModel and adjusts padding on newer Android. On each appearance it
 * sets the label texts, resets the static Latitude and Longitude to zero and calls
 * GetCurrentLocation, which fills them in and saves them to SecureStorage when a fix arrives. If
 * both values are still zero, the user is asked to turn location on through the IHelper dependency
 * service, or the app is closed. Back presses check a static flag on the view model.
 */
using System;
using System.Diagnostics;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xamarin.Essentials;
using System.Threading;
using Geolocation = Xamarin.Essentials.Geolocation;
using Plugin.Connectivity;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;
using Permissions = Xamarin.Essentials.Permissions;

using OblaVo.ViewModels;
using Acr.UserDialogs;
using PrineRo.Interfaces;
using PrineRo.Components;

namespace OblaVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MobileNumberVerificationScreen : ContentPage
    {
        private string title1;

        //Main Constructor
        /// <summary>
        /// Constructor of Mobile number Verification Screen.
        /// </summary>
        /// <param name="Title">Page title.</param>
        public MobileNumberVerificationScreen(string Title)
        {


            InitializeComponent();

            // Adds 10 units of top and 50 of bottom padding only on Android at API level 35 or
            // higher, found by converting the SdkInt enum to its number; other platforms keep the
            // XAML padding.
            if (Device.RuntimePlatform == "Android" && Convert.ToInt32(Android.OS.Build.VERSION.SdkInt) >= 35)
            {

                Padding = new Thickness(0, 10, 0, 50);
            }


            // The title text is also kept in a field for later checks on this instance.
            title1 = Title;

            //If To Switch User

            if (title1 == "Switch User")
            {
                title.Text = Title;

            }
            else
            {
                title.Text = Title;

            }
            // Runs after InitializeComponent, so the view model is bound to controls that already
            // exist; it is created once per page, not on each appearance.
            InitializePage();


           
        }


        /// <summary>
        /// Called view Model.
        /// </summary>
        void InitializePage()
        {
           
            BindingContext = new MobileNumberVerificationViewModel();
        }

        ////Latitude, Logitude
        public static double Latitude;
        /// <summary>
        /// Static, so every instance of the page and any other code share one pair; zero on both
        /// means no fix was obtained.
        /// </summary>
        public static double Longitude;
        //Page On Appear.
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            //Control Lables
            MobNo.Text = "Enter Mobile number";
            CifID.Text = "Enter Customer ID"; ;
            button.Text = "Proceed";
            //Get Current Location of a user.
            Latitude = 0;
            // Reset first so a value from an earlier appearance cannot pass the no-fix check
            // below.
            Longitude = 0;
            await GetCurrentLocation();

            //If location api not work properly 
            if ((Latitude == 0 && Longitude == 0) || (Latitude == 0 && Longitude == 0))
            {
                // Dismisses any Acr.UserDialogs loading overlay before the alert is shown.
                UserDialogs.Instance.HideLoading();
                bool answer = false;
                answer = await DisplayAlert("Location", "To continue , let your device turn on location using Google's Location Service.", "Yes", "No");
                if (answer == true)
                {
                    DependencyService.Get<IHelper>().DeviceLocationOn();
                    // GetCurrentLocation catches its own exceptions, so the "locationservice" flag
                    // is written whether or not this retry got a fix.
                    try
                    {
                        await GetCurrentLocation();
                        await SecureStorage.SetAsync("locationservice", "true");
                    }
                    catch (Exception ss)
                    {
                        ss.ToString();
                    }
                }
                else
                {
                    // Second prompt; answering No here closes the app through the platform helper.
                    answer = await DisplayAlert("Location", "Either Select Yes to Turn on Location or App will Close.", "Yes", "No");

                    if (answer == true)
                    {
                        DependencyService.Get<IHelper>().DeviceLocationOn();
                        try
                        {
                            await GetCurrentLocation();
                            await SecureStorage.SetAsync("locationservice", "true");
                        }
                        catch (Exception ss)
                        {
                            ss.ToString();
                        }
                    }
                    else
                    {
                        DependencyService.Get<IHelper>().CloseApp();
                    }
                }

            }
        }

        /// <summary>
        /// Get user's location also ask permission.
        /// </summary>
        public static async Task GetCurrentLocation()
        {

            // Every failure is caught here and the coordinates are left unchanged, so callers see
            // a failure only as the zero pair.
            try
            {

                //Asking permission of location.
                var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(10));

                var cts = new CancellationTokenSource();
                var location = await Geolocation.GetLocationAsync(request, cts.Token);

                // A null result leaves Latitude and Longitude as they were, which is zero right
                // after OnAppearing resets them.
                if (location != null)
                {
                    Latitude = location.Latitude;
                    Longitude = location.Longitude;

                    // ToString uses the current culture, so the stored text may use a comma as the
                    // decimal separator.
                    await SecureStorage.SetAsync("Latitude", location.Latitude.ToString());
                    await SecureStorage.SetAsync("Longitude", location.Longitude.ToString());

                }
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                // Handle not supported on device exception
               
            }
            catch (FeatureNotEnabledException fneEx)
            {
                // Handle not enabled on device exception
               
            }
            catch (PermissionException pEx)
            {
                // Handle permission exception
               

            }
            catch (Exception ex)
            {
                // Unable to get location
               
            }
        }


        #region For manage callback
        //On Back button pressed.
        protected override bool OnBackButtonPressed()
        {

            // When the view model has set the flag, this press is consumed and the flag cleared,
            // so only the next back press navigates; returning true marks the press as handled.
            if (MobileNumberVerificationViewModel.flag == true)
            {
                MobileNumberVerificationViewModel.flag = false;

                return true;
            }
            
            return base.OnBackButtonPressed();
        }

        #endregion
    }
}
