// Stand-in for the phone (Android itself, not available here): launches MainActivity on the stand-in device as Android
// does, shows what the app shows through the text platform, and reads the user's acts from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Application = Xamarin.Forms.Application;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.TextPlatform;

namespace Phone
{
    public static class AndroidPhone
    {
        static readonly Dictionary<AlertDialog, Dialog> shown = new Dictionary<AlertDialog, Dialog>();

        // An Android alert on the text screen: a button answers it, back cancels it if it is cancelable.
        sealed class AlertOverlay : Dialog
        {
            readonly AlertDialog alert;
            public AlertOverlay(AlertDialog alert) : base("Alert", alert.Title, alert.Message, alert.ButtonTexts.ToArray())
            {
                this.alert = alert;
                Result.ContinueWith(t => alert.Click(t.Result), TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
            }
            public override bool Back() { if (alert.Cancel()) Close(); return true; }
        }

        // Android launches the app: MainActivity's OnCreate, then OnResume. The screen shows the app the activity loaded,
        // else only the activity's empty window and its dialogs.
        public static TextScreen Launch()
        {
            TextScreen.Install();
            MainLoop.Invoke(() =>
            {
                var before = FormsAppCompatActivity.LoadedApplication;
                StandInDevice.Start(new OblaVo.Droid.MainActivity());
                var loaded = FormsAppCompatActivity.LoadedApplication;
                TextScreen.Attach(loaded != before ? loaded : new Application());
            });
            ShowDeviceDialogs();
            return TextScreen.Current;
        }

        // Puts the device's new alert dialogs and toasts on the text screen, and takes off the dialogs it has closed.
        public static bool ShowDeviceDialogs()
        {
            bool changed = false;
            MainLoop.Invoke(() =>
            {
                List<AlertDialog> open;
                lock (StandInDevice.Dialogs) open = StandInDevice.Dialogs.ToList();
                foreach (var d in open.Where(d => !shown.ContainsKey(d)).ToList()) { Overlays.Show(shown[d] = new AlertOverlay(d)); changed = true; }
                foreach (var d in shown.Keys.Except(open).ToList()) { shown[d].Close(); shown.Remove(d); changed = true; }
                lock (StandInDevice.Toasts)
                {
                    foreach (var t in StandInDevice.Toasts) { Overlays.Show(new Dialog("Toast", null, t.Text) { Blocking = false, UntilNextAct = true }); changed = true; }
                    StandInDevice.Toasts.Clear();
                }
            });
            return changed;
        }

        static void Main()
        {
            var display = Console.Out;
            // What the app itself prints goes to the device's log (Android's logcat), not to the screen.
            Console.SetOut(new System.IO.StreamWriter(System.IO.Path.Combine(StandInDevice.Root, "logcat.txt"), true) { AutoFlush = true });
            var screen = Launch();
            display.Write(screen.Render());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    var text = screen.Run(line);
                    display.Write(ShowDeviceDialogs() ? screen.Render() : text);
                }
                catch (Exception e) when (e is InvalidOperationException || e is ArgumentException || e is FormatException) { display.WriteLine("! " + e.Message); }
            }
        }
    }
}
