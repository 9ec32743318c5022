// Stand-in for Xamarin.AndroidX.* and Com.Kyleduo.Switchbutton (not served here): the activity chain, FileProvider, CardView, SwitchButton.
using Android.Content;

namespace AndroidX.Core.App { internal static class Marker { } }

namespace AndroidX.Core.Content
{
    public class FileProvider : Java.Lang.Object
    {
        /// <summary>content://authority/root/absolute/path, as a FileProvider with a root-path entry makes it.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Parse("content://" + authority + "/root" + file.AbsolutePath);
    }
}

namespace AndroidX.Activity
{
    public class ComponentActivity : Android.App.Activity { }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        public FragmentManager SupportFragmentManager { get; } = new FragmentManager();
    }
    public class FragmentManager : Java.Lang.Object
    {
        readonly System.Collections.Generic.Stack<string> backStack = new System.Collections.Generic.Stack<string>();
        public int BackStackEntryCount => backStack.Count;
        public void PopBackStack() { if (backStack.Count > 0) backStack.Pop(); }
    }
}

namespace AndroidX.AppCompat.App
{
    public abstract class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightFollowSystem = -1, ModeNightNo = 1, ModeNightYes = 2;
        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;
    }
    public class ActionBar : Java.Lang.Object
    {
        public Android.Graphics.Drawables.Drawable Background { get; private set; }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) => Background = d;
    }
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; } = new ActionBar();
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : Android.Widget.FrameLayout { public CardView(Context context) : base(context) { } }
}

namespace Com.Kyleduo.Switchbutton
{
    public class SwitchButton : Android.Widget.CompoundButton { public SwitchButton(Context context) : base(context) { } }
}
