// Stand-in for Plugin.Permissions (not served here; only its Android entry point is used).
using Android.Content.PM;

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        /// <summary>Android's answer to a permission request of this plugin; the app makes none (it asks through Essentials).</summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
