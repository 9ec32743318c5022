// Stand-in for Xamarin.Essentials (not served here): its Android-only entry points, Platform.Init and OnRequestPermissionsResult.
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }
        public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;
        /// <summary>Android's answer to a permission request; the Essentials stand-in gets its answers from the device's user itself.</summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
