// Stand-in for Rg.Plugins.Popup (not served here): its Android-only entry point, Popup.Init.
using Android.Content;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        internal static Context Context { get; private set; }
        public static void Init(Context context) => Context = context;
    }
}
