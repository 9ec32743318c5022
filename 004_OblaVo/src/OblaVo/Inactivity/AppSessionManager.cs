using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Views;
using System;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace PrineRo.Inactivity
{
    // The logged-in session: it ends after TSession's time without user interaction.
    public class AppSessionManager
    {
        public static AppSessionManager Instance { get; } = new AppSessionManager();
        bool active;

        public void StartSession()
        {
            active = true;
            AppState.setOlderDate = DateTime.Now;
        }
        public void EndSession()
        {
            active = false;
        }
        public void ExtendSession()
        {
            if (active && !TSession.sessionTimeOut(AppState.setOlderDate))
            {
                EndSession();
                Application.Current.MainPage = new NavigationPage(new LoginScreen());
                Application.Current.MainPage.DisplayAlert("Session Expired", "Your session has expired. Please login again.", "OK");
            }
        }
        public void NetWorkCheck()
        {
            if (!CrossConnectivity.Current.IsConnected)
                Application.Current.MainPage?.DisplayAlert("Network", AppState.NETWORK_ERROR, "OK");
        }
    }
}
