// Stand-in for Mono.Android (not served here): Android.App, Android.OS, Android.Util.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static readonly Application context = new Application();
        public static Context Context => context;
    }

    public class Activity : Android.Views.ContextThemeWrapper
    {
        public Android.Views.Window Window { get; } = new Android.Views.Window();
        public bool IsFinishing { get; private set; }
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnUserInteraction() { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }
        public void Finish() => IsFinishing = true;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    /// <summary>A dialog the device shows until a button is clicked (or it is cancelled); see StandInDevice.Dialogs.</summary>
    public class AlertDialog : Java.Lang.Object
    {
        public const int ButtonPositive = -1, ButtonNegative = -2;
        readonly List<(string Text, int Which, EventHandler<DialogClickEventArgs> Handler)> buttons = new List<(string, int, EventHandler<DialogClickEventArgs>)>();
        AlertDialog() { }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool IsShowing { get; private set; }
        public IReadOnlyList<string> ButtonTexts => buttons.ConvertAll(b => b.Text);

        public void Show()
        {
            IsShowing = true;
            lock (StandInDevice.Dialogs) StandInDevice.Dialogs.Add(this);
        }
        public void Dismiss()
        {
            IsShowing = false;
            lock (StandInDevice.Dialogs) StandInDevice.Dialogs.Remove(this);
        }
        /// <summary>The user taps the button with this text: its listener runs, then the dialog closes.</summary>
        public void Click(string buttonText)
        {
            var b = buttons.Find(x => x.Text == buttonText);
            if (b.Text == null) throw new ArgumentException("The dialog has no button '" + buttonText + "'");
            b.Handler?.Invoke(this, new DialogClickEventArgs(b.Which));
            Dismiss();
        }
        /// <summary>The user presses back or taps outside: closes a cancelable dialog.</summary>
        public bool Cancel()
        {
            if (Cancelable) Dismiss();
            return Cancelable;
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();
            public Builder(Context context) { }
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, ButtonPositive, handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, ButtonNegative, handler);
            Builder SetButton(string text, int which, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.buttons.RemoveAll(b => b.Which == which);
                dialog.buttons.Add((text, which, handler));
                return this;
            }
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }
    [Flags] public enum PendingIntentFlags { Immutable = 0x4000000 }
    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Intent intent;
        PendingIntent(Intent intent) { this.intent = intent; }
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent);
        /// <summary>Broadcasts the intent with this result code.</summary>
        public void Send(int code) => StandInDevice.Broadcast(intent, code);
    }

    public class ActivityManager : Java.Lang.Object
    {
        public class RunningServiceInfo : Java.Lang.Object { public string Process { get; set; } }
        /// <summary>The services running on the phone: the plain phone runs none of the app's or a debugger's.</summary>
        [Obsolete]
        public IList<RunningServiceInfo> GetRunningServices(int maxNum) => new List<RunningServiceInfo>();
    }

    public class DownloadManager : Java.Lang.Object { }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object { }
    public interface IBinder : Android.Runtime.IJavaObject { }
    public enum BuildVersionCodes { LollipopMr1 = 22, Q = 29, Tiramisu = 33, VanillaIceCream = 35 }

    public class Build : Java.Lang.Object
    {
        public static string Model => Android.App.StandInDevice.Model;
        public static string Brand => Android.App.StandInDevice.Brand;
        public static string Device => Android.App.StandInDevice.Device;
        public static string Tags => Android.App.StandInDevice.Tags;
        public static string RadioVersion => Android.App.StandInDevice.RadioVersion;
        public class VERSION : Java.Lang.Object
        {
            public static BuildVersionCodes SdkInt => Android.App.StandInDevice.SdkInt;
        }
    }

    public class Process : Java.Lang.Object
    {
        public static int MyPid() => System.Diagnostics.Process.GetCurrentProcess().Id;
        /// <summary>An app may only kill its own process: the app (this process) ends.</summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid()) Environment.Exit(0);
        }
    }
}

namespace Android.Util
{
    public sealed class Log
    {
        public static int Error(string tag, string msg)
        {
            var line = "E/" + tag + ": " + msg;
            Console.Error.WriteLine(line);
            return line.Length;
        }
    }
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 2400;
        public float Density { get; set; } = 2.625f;
    }
}
