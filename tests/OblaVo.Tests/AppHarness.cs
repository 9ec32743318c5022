using OblaVo.Droid;
using Xamarin.Forms;
using Xamarin.Forms.TextPlatform;

namespace OblaVo.Tests
{
    /// <summary>Starts the app as MainActivity does once its checks have passed: Forms.Init with the activity, then new App().</summary>
    public static class AppHarness
    {
        public static TextScreen Start()
        {
            TextScreen.Install();
            MainLoop.Invoke(() => Forms.Init(new MainActivity()));
            return TextScreen.Start(() => new App());
        }
    }
}
