/*
 * Code-behind for the device binding page. Each time the page appears, it resets both SIM buttons,
 * asks the view model for SIM details, and shows only the button that fits a single or dual SIM.
 * It then zeroes the shared location. A static helper fills that location from the device's
 * geolocation and also writes it to secure storage.
 */
using OblaVo.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using System.Threading;
using Xamarin.Forms;
using System.Net.Http;
using ElveTro.Models;
using PrineRo.Models;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceBindingScreen : ContentPage
    {
        bool Dual;
        DeviceBindingViewModel _devicebindingviewmodel = new DeviceBindingViewModel();
        /// <summary>
        /// Static, so all instances and the static location helper share one pair; 0 means never
        /// set or reset by OnAppearing.
        /// </summary>
        public static double Latitude;
        public static double Longitude;

        public DeviceBindingScreen()
        {
            InitializeComponent();
            InitializeScreen();
        }

        private void InitializeScreen()
        {
            BindingContext = _devicebindingviewmodel;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Both buttons start visible and enabled, so if the SIM lookup throws, both stay
                // shown.
                singlesimbutton.IsVisible = true;
                simselectionbutton.IsVisible = true;

                singlesimbutton.IsEnabled = true;
                simselectionbutton.IsEnabled = true;

                await _devicebindingviewmodel.GetSimInfo();
                Dual = _devicebindingviewmodel.CheckDual();

                // With a dual SIM only the selection button shows; otherwise only the single-SIM
                // button stays visible.
                if (_devicebindingviewmodel.IsDual)
                {
                    singlesimbutton.IsVisible = false;
                    simselectionbutton.IsVisible = true;
                }
                else
                {
                    simselectionbutton.IsVisible = false;
                }
            }
            catch(Exception e)
            {
                e.ToString();
            }
            // Runs after the try even when it fails, so every appearance clears the in-memory
            // coordinates; values already in secure storage are untouched here.
            Latitude = 0;
            Longitude = 0;
        }

       

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        public static async Task GetCurrentLocation()
        {
            try
            {
                // Waits 3 s, then asks for medium accuracy with a 10 s timeout; on a null result
                // or any exception, the coordinates keep their previous values.
                await Task.Delay(3000);
                var request = new GeolocationRequest(GeolocationAccuracy.Best);
                GeolocationRequest request1 = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(10));
                var cancellationTokenSource = new CancellationTokenSource();

                var location = await Geolocation.GetLocationAsync(request1, cancellationTokenSource.Token);
                
                if (location != null)
                {
                    Latitude = location.Latitude;
                    Longitude = location.Longitude;

                    // Saved as strings from double.ToString, so the decimal separator follows the
                    // current culture.
                    await SecureStorage.SetAsync("Latitude", location.Latitude.ToString());
                    await SecureStorage.SetAsync("Longitude", location.Longitude.ToString());
                }
            }
            catch (FeatureNotSupportedException)
            {
            }
            catch (FeatureNotEnabledException)
            {
            }
            catch (PermissionException)
            {
            }
            catch (Exception)
            {
            }
        }
    }
}
