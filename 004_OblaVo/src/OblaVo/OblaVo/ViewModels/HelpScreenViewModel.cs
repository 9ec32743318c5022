/*
 * Supplies the help screen's four commands. Two of them run the session check and then push the
 * branch locator or FAQ page. The other two hand a mailto or tel link to the device.
 */
using System;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Views.OtherInfo;
using OblaVo.Views.OtherServices.LocateUs;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    class HelpScreenViewModel : BaseViewModel
    {
        public Command CallUsCommand { get; }
        public Command EmailUsCommand { get; }
        public Command FaqCommand { get; }
        public Command LocateusCommand { get; }

        public HelpScreenViewModel()
        {
            CallUsCommand = new Command(CallUsCommandClicked);
            EmailUsCommand = new Command(EmailUsCommandClicked);
            FaqCommand = new Command(FaqCommandClicked);
            LocateusCommand = new Command(LocateusCommandClicked);

        }
        private async void LocateusCommandClicked(object obj)
        {
            // The session check gets the previous activity time, and only then is the timestamp
            // refreshed to now.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new BranchLocateScreen());
        }
        private async void FaqCommandClicked(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            // The static marker is set to "FAQ" before the page is created, so it is already in
            // place when Faq is built.
            PrineRo.Views.WelcomeScreen.commingFrom = "FAQ";
            await NavigationService.PushAsync(new Faq());
        }

        /// <summary>
        /// Hands a mailto link to the device's mail handler. No session check runs here or in the
        /// call command.
        /// </summary>
        private void EmailUsCommandClicked(object obj)
        {
            Device.OpenUri(new Uri("mailto:customercare@contoso.example"));
        }

        private void CallUsCommandClicked(object obj)
        {
            Device.OpenUri(new Uri("tel:000-00000000"));
        }


    }
}
