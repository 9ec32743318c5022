using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Views;
using System;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace PrineRo.Inactivity
{
    // The logged-in session: it ends once more than TSession's time (1200 s) has passed without user interaction
    // (MainActivity.OnUserInteraction), counted in whole minutes by a Device timer.
    public class AppSessionManager
    {
        public static AppSessionManager Instance { get; } = new AppSessionManager();
        const int Limit = 1200, Tick = 60;
        bool active;
        int session, idle;

        public void StartSession()
        {
            active = true;
            idle = 0;
            AppState.setOlderDate = DateTime.Now;
            int mine = ++session;
            Device.StartTimer(TimeSpan.FromSeconds(Tick), () =>
            {
                if (!active || mine != session) return false;
                idle += Tick;
                if (idle <= Limit) return true;
                Expire();
                return false;
            });
        }
        public void EndSession()
        {
            active = false;
            session++;
        }
        public void ExtendSession()
        {
            if (!active) return;
            if (TSession.sessionTimeOut(AppState.setOlderDate)) idle = 0;
            else Expire();
        }
        void Expire()
        {
            EndSession();
            Application.Current.MainPage = new NavigationPage(new LoginScreen());
            Application.Current.MainPage.DisplayAlert("Session Expired", "Your session has expired. Please login again.", "OK");
        }
        public void NetWorkCheck()
        {
            if (!CrossConnectivity.Current.IsConnected)
                Application.Current.MainPage?.DisplayAlert("Network", AppState.NETWORK_ERROR, "OK");
        }
    }
}
