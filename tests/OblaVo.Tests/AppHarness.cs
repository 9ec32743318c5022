using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using OblaVo.Droid;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    /// <summary>Starts the app as MainActivity does once its checks have passed: Forms.Init with the activity, then new App().</summary>
    public static class AppHarness
    {
        public static TextScreen Start()
        {
            TextScreen.Install();
            MainLoop.Invoke(() =>
            {
                if (PopupNavigation.PopupStack.Count > 0) PopupNavigation.Instance.PopAllAsync(false);
                foreach (var o in Overlays.Current) Overlays.Hide(o);
                Forms.Init(new MainActivity());
            });
            return TextScreen.Start(() => new App());
        }

        /// <summary>A new phone: the device's storage is wiped and its SIMs' inboxes read as already seen.</summary>
        public static void FreshDevice()
        {
            if (Directory.Exists(StandInDevice.Root)) Directory.Delete(StandInDevice.Root, true);
            StandInDevice.ReceiveSms();
            lock (StandInDevice.SmsStore) StandInDevice.SmsStore.Clear();
        }

        /// <summary>A customer who registered on this phone earlier (the device state the app itself stores at registration:
        /// Settings.IsLogin, the customer and mobile numbers, the name) starts the app and types the MPIN on LoginScreen
        /// (none: stays there).</summary>
        public static TextScreen Login(BankFixture bank, string custNo = "100001", string mpin = "1234")
        {
            var customer = bank.Bank.ByCustNo(custNo);
            FreshDevice();
            OblaVo.Helpers.Settings.IsLogin = true;
            SecureStorage.SetAsync("CustomerNumber", custNo);
            SecureStorage.SetAsync("MobileNumber", customer.MobileNo);
            SecureStorage.SetAsync("UserName", customer.Name);
            var screen = Start();
            Assert.Contains("== LoginScreen", screen.Render());
            if (mpin != null) screen.Type("mpinOne", mpin);
            return screen;
        }

        /// <summary>The OTP in the SMS notification on the screen.</summary>
        public static string Otp(string screen)
        {
            var match = Regex.Matches(screen, @"== Notification: SMS from .*\n.*?\b(\d{6})\b").Cast<Match>().LastOrDefault();
            Assert.True(match != null, "No OTP notification on screen:\n" + screen);
            return match.Groups[1].Value;
        }
    }
}
