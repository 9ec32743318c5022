/*
 * Implements the shared IHelper interface on Android and registers it with the Xamarin.Forms
 * DependencyService through the assembly attribute. Shared code can then end the app, open the
 * system location settings screen, or open the store link held in AppState.ForceUpdateLinkAndroid.
 */
using Android.Content;
using PrineRo.FHttpClient.AppState;
using PrineRo.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(PrineRo.Droid.DependencyService.HelperMode))]
namespace PrineRo.Droid.DependencyService
{
    public class HelperMode : IHelper
    {
        public void CloseApp()
        {
            // Kills the current process by its own id, so no activity lifecycle callbacks or
            // cleanup run before the app ends.
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }
        public void DeviceLocationOn()
        {
            try
            {
                Forms.Context.StartActivity(new Intent(Android.Provider.Settings.ActionLocationSourceSettings));

            }
            catch (System.Exception ex)
            {
        }

        }

        public void NavigateToPlayStore()
        {
            Intent intent;
            try
            {
                intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(AppState.ForceUpdateLinkAndroid));
                // NewTask is required because the activity is started from the application
                // context, which is not an activity.
                intent.AddFlags(ActivityFlags.NewTask);
                global::Android.App.Application.Context.StartActivity(intent);
            }
            catch (ActivityNotFoundException ex)
            {
                intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(AppState.ForceUpdateLinkAndroid));
        }
        }
    }
}
