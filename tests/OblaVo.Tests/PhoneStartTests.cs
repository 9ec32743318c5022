using System.Linq;
using Android.App;
using Phone;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace OblaVo.Tests
{
    /// <summary>The phone launches MainActivity: its checks decide whether the app loads.</summary>
    [Collection("Bank")]
    public class PhoneStartTests
    {
        [Fact]
        public void OnTheStandInDeviceTheInstallerCheckRefusesTheApp()
        {
            StandInDevice.SetInstaller(null);
            var before = FormsAppCompatActivity.LoadedApplication;
            try
            {
                var screen = AndroidPhone.Launch().Render();
                Assert.Same(before, FormsAppCompatActivity.LoadedApplication);
                Assert.Contains("Please install the application from valid source.", screen);
                Assert.DoesNotContain("WelcomeScreen", screen);
            }
            finally
            {
                lock (StandInDevice.Dialogs) StandInDevice.Dialogs.ToList().ForEach(d => d.Dismiss()); // switched off: OK would end the test host
                AndroidPhone.ShowDeviceDialogs();
            }
        }

        [Fact]
        public void InstalledFromThePlayStoreTheAppLoadsAndShowsTheWelcomeScreen()
        {
            AppHarness.FreshDevice(); // a new phone, whatever the tests before left on it
            StandInDevice.SetInstaller("com.android.vending");
            try
            {
                var screen = AndroidPhone.Launch().Render();
                Assert.IsType<App>(FormsAppCompatActivity.LoadedApplication);
                Assert.Contains("== WelcomeScreen", screen);
                Assert.DoesNotContain("valid source", screen);
            }
            finally
            {
                StandInDevice.SetInstaller(null);
            }
        }
    }
}
