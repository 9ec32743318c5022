/*
 * Builds the footer from XAML, adds 50 units of bottom padding on Android SDK 35 or later, and
 * shows the last login date from shared app state.
 */
using System;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PancakeView;
using PrineRo.Components;

namespace OblaVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppFooter : ContentView
    {
        public AppFooter()
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.Android && Convert.ToInt32(Android.OS.Build.VERSION.SdkInt) >= 35)
            {
                Padding = new Thickness(0, 0, 0, 50);
            }

            // The text is read once when the footer is built, so a later change to the login
            // response does not update it.
            lastlogin.Text = AppState.Current.LoginResponse.LastLoginDate;
        }

        void Fly_Tapped(object sender, EventArgs e)
        {

        }
    }
}
