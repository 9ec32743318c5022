/*
 * Hosts the Xamarin.Forms app on Android and gates start-up on device checks. OnCreate sets the
 * theme, status bar and secure-window flag and initialises the plugins. It then runs emulator,
 * library, root, Fridadetection and remote-app checks, followed by the developer-options and
 * installer checks. The Forms App loads only when developer options are off and the installer is
 * one of the listed packages; each failed check shows a non-cancelable dialog whose OK button
 * exits. The lifecycle overrides register SMS status receivers, user interaction extends the
 * session, and SentItemVerification1 looks for a given number and body among recent sent SMS.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Telephony;
using Android.Text;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using OblaVo.Droid.DependencyServices;
using OblaVo.Interfaces;
using Java.IO;
using Java.Util;
using Rg.Plugins.Popup.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using AppUpd = Android;

[assembly: Dependency(typeof(OblaVo.Droid.MainActivity))]
namespace OblaVo.Droid
{
    [Activity(Label = "DEMO WALLET", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FormsAppCompatActivity, ISmsVerificationCheck
    {
        /// <summary>
        /// Receivers for the SMS_SENT and SMS_DELIVERED broadcasts; OnResume creates the sent
        /// receiver, and OnPause unregisters and clears it.
        /// </summary>
        AppUpd.Content.BroadcastReceiver _smsSentBroadcastReceiver;
        AppUpd.Content.BroadcastReceiver _smsDeliveredBroadcastReceiver;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Forces the app-wide light theme, set before base.OnCreate so the activity is created
            // with it.
            AndroidX.AppCompat.App.AppCompatDelegate.DefaultNightMode = AndroidX.AppCompat.App.AppCompatDelegate.ModeNightNo;
            // The tab and toolbar layouts are assigned before base.OnCreate because
            // FormsAppCompatActivity reads them while it creates the activity.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(savedInstanceState);
            Acr.UserDialogs.UserDialogs.Init(this);
            AppUpd.Content.Context context = this;
            //change the status bar color
            Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            Window.SetStatusBarColor(Android.Graphics.Color.Rgb(0, 0, 0));//status bar color
            //end

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // Both handlers wrap the failure in a new exception and pass it to
            // LogUnhandledException, which writes Fatal.log.
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

            // The Secure flag blocks screenshots and screen recording of this window and hides its
            // content in the recent-apps view.
            Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Forms.Init(this, savedInstanceState);
            Rg.Plugins.Popup.Popup.Init(this);
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, savedInstanceState);
            // The fingerprint plugin finds its activity lazily through the current-activity
            // plugin, so that plugin must be initialised on the line before.
            Plugin.Fingerprint.CrossFingerprint.SetCurrentActivityResolver(() => Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity);
            try
            {
                // showAlertDialogAndExitApp returns as soon as the dialog is shown, so the later
                // checks still run; the exit happens only when the user taps OK.
                emulatorDetection();
                PrineRo.Droid.DependencyService.SecurityChecksUtil securityChecksUtil = new PrineRo.Droid.DependencyService.SecurityChecksUtil();
                securityChecksUtil.DetectEvilLibrary();
                if (securityChecksUtil.IsDeviceRooted())
                {
                    showAlertDialogAndExitApp("This device is rooted. You can't use this app.");
                }
                if (securityChecksUtil.Fridadetection())
                {
                    showAlertDialogAndExitApp("Frida is detected.");
                }
                if (securityChecksUtil.RemoteDevice())
                {
                    showAlertDialogAndExitApp("Some remote Applications and SMS Forwareded Application are installed,\n So You cannot use this application.");
                }
                AppUpd.Content.Context _applicationContext = AppUpd.App.Application.Context;
                // Reads the development-settings flag, defaulting to 0 when it is absent; any
                // non-zero value counts as developer options being on.
                int state = Android.Provider.Settings.Secure.GetInt(_applicationContext.ContentResolver, Android.Provider.Settings.Secure.DevelopmentSettingsEnabled, 0);
                if (state == 0)
                {
                    bool hasValidSource = verifyInstallerId(context);
                    if (hasValidSource == true)
                    {
                        LoadApplication(new App());
                    }
                    else
                    {
                        showAlertDialogAndExitApp("Please install the application from valid source.");
                    }
                }
                else
                {
                    showAlertDialogAndExitApp("It seems developer mode is turned on in this device, disable developer mode to use this application!!");
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Treats the device as emulated if any of three tests hits: an empty radio firmware
        /// version, a virtual or unknown device type, or model, brand or device strings containing
        /// the listed substrings. Each hit shows its own dialog. Matching is case-sensitive, so a
        /// model of "Android SDK" matches neither "android" nor "sdk".
        /// </summary>
        private void emulatorDetection()
        {

            if (string.IsNullOrEmpty(Android.OS.Build.RadioVersion))
            {
                showAlertDialogAndExitApp("We have detected you are using an emulated device and cannot use this application.");
            }
            if (DeviceInfo.DeviceType == DeviceType.Virtual || DeviceInfo.DeviceType == DeviceType.Unknown)
            {
                showAlertDialogAndExitApp("We have detected you are using an emulated device and cannot use this application.");
            }
            if (Android.OS.Build.Model.Contains("android") ||
     Android.OS.Build.Model.Contains("sdk") ||
     Android.OS.Build.Brand.Contains("generic") ||
     Android.OS.Build.Brand.Contains("generic_x86") ||
     Android.OS.Build.Device.Contains("generic") ||
     Android.OS.Build.Device.Contains("emu"))
            {
                showAlertDialogAndExitApp("We have detected you are using an emulated device and cannot use this application.");
            }
        }

        /// <summary>
        /// Returns true only when the package manager reports an installer and that installer's
        /// package name is one of the two listed; an install with no recorded installer returns
        /// false.
        /// </summary>
        private bool verifyInstallerId(AppUpd.Content.Context context)
        {
            // A list with valid installers package name
            List<string> validInstallers = new List<string> { "com.android.vending", "com.google.android.feedback" };
            // The package name of the app that has installed your app
            var installer = context.PackageManager.GetInstallerPackageName(context.PackageName);
            // true if your app has been downloaded from Play Store
            return installer != null && validInstallers.Contains(installer);
        }

        /// <summary>
        /// Pops the support fragment back stack first, and uses the default back handling only when
        /// that stack is empty.
        /// </summary>
        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                SupportFragmentManager.PopBackStack();
                return;
            }
            base.OnBackPressed();
        }

        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs)
        {
            var newExc = new Exception("TaskSchedulerOnUnobservedTaskException", unobservedTaskExceptionEventArgs.Exception);
            LogUnhandledException(newExc);
        }
        private void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            var newExc = new Exception("CurrentDomainOnUnhandledException", unhandledExceptionEventArgs.ExceptionObject as Exception);
            LogUnhandledException(newExc);
        }
        public override Resources Resources

        {
            get
            {
                // Every read resets the resources to a default configuration, which returns the
                // font scale to 1.0, so the system font-size setting does not change the app's
                // layout.
                AppUpd.Content.Res.Resources res = base.Resources;
                Configuration config = new Configuration();
                config.SetToDefaults();
                res.UpdateConfiguration(config, res.DisplayMetrics);
                return res;
            }
        }
        private void LogUnhandledException(Exception exception)
        {
            try
            {
                // Writes Fatal.log in the personal documents folder, replacing any earlier file so
                // only the latest crash is kept; failures are swallowed so the crash handler
                // itself cannot throw.
                var errorFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Fatal.log");
                var errorMessage = String.Format("Time: {0}\r\nError: Unhandled Exception\r\n{1}", DateTime.Now, exception.ToString());
                System.IO.File.WriteAllText(errorFile, errorMessage);
                Android.Util.Log.Error("Crash Report", errorMessage);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Conditional("DEBUG") removes every call to this method from builds without the DEBUG
        /// symbol; Clear deletes the log that LogUnhandledException wrote.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void DisplayCrashReport()
        {
            var errorFilePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Fatal.log");
            if (!System.IO.File.Exists(errorFilePath))
            {
                return;
            }

            var errorText = System.IO.File.ReadAllText(errorFilePath);
            new AppUpd.App.AlertDialog.Builder(this)
                .SetPositiveButton("Clear", (sender, args) =>
                {
                    System.IO.File.Delete(errorFilePath);
                })
                .SetNegativeButton("Close", (sender, args) =>
                {
                })
                .SetMessage(errorText)
                .SetTitle("Crash Report")
                .Show();
        }

        protected override void OnResume()
        {
            // A new sent receiver is created on each resume, matching OnPause, which unregisters
            // it.
            _smsSentBroadcastReceiver = new SMSSentReceiver();
            RegisterReceiver(_smsSentBroadcastReceiver, new AppUpd.Content.IntentFilter("SMS_SENT"), AppUpd.Content.ActivityFlags.GrantWriteUriPermission);
            RegisterReceiver(_smsDeliveredBroadcastReceiver, new AppUpd.Content.IntentFilter("SMS_DELIVERED"), AppUpd.Content.ActivityFlags.GrantWriteUriPermission);
            base.OnResume();
            try
            {
                // Repeats a root check on each resume by looking for one specific installed
                // package; a hit shows the exit dialog.
                bool r = appInstalledOrNot("com.topjohnwu.magisk");
                if (r == true)
                {
                    showAlertDialogAndExitApp("This device is rooted. You can't use this app.");
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnPause()
        {
            if (_smsSentBroadcastReceiver != null)
            {
                UnregisterReceiver(_smsSentBroadcastReceiver);
                _smsSentBroadcastReceiver = null;
            }
            base.OnPause();
        }

        /// <summary>
        /// The dialog cannot be dismissed with back or an outside touch, so OK, which exits the
        /// process with code 0, is the only way out.
        /// </summary>
        public void showAlertDialogAndExitApp(string message)
        {
            AppUpd.App.AlertDialog.Builder alert = new AppUpd.App.AlertDialog.Builder(this);
            alert.SetTitle("Error");
            alert.SetMessage(message);
            alert.SetPositiveButton("OK", OkAction);
            alert.SetCancelable(false);
            alert.Show();
        }
        void OkAction(object sender, DialogClickEventArgs e)
        {
            System.Environment.Exit(0);
        }
        private bool appInstalledOrNot(string uri)
        {
            // GetPackageInfo throws NameNotFoundException for a package that is not installed, and
            // that exception becomes false.
            AppUpd.Content.PM.PackageManager pm = PackageManager;
            try
            {
                pm.GetPackageInfo(uri, 0);
                return true;
            }
            catch (AppUpd.Content.PM.PackageManager.NameNotFoundException)
            {
            }

            return false;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // On major version 13 and above, the results for the legacy external-storage read and
            // write permissions are overwritten as granted before being passed on, so the plugins
            // see them as granted.
            if (DeviceInfo.Version.Major >= 13)
            {
                if (permissions.Where((p) => p.Equals("android.permission.WRITE_EXTERNAL_STORAGE")).Any() || permissions.Where((p) => p.Equals("android.permission.READ_EXTERNAL_STORAGE")).Any())
                {
                    var wPer = Array.IndexOf(permissions, "android.permission.WRITE_EXTERNAL_STORAGE");
                    var rPer = Array.IndexOf(permissions, "android.permission.READ_EXTERNAL_STORAGE");
                    if (wPer != -1 && wPer < permissions.Length)
                    {
                        grantResults[wPer] = Android.Content.PM.Permission.Granted;
                    }
                    if (rPer != -1 && rPer < permissions.Length)
                    {
                        grantResults[rPer] = Android.Content.PM.Permission.Granted;
                    }
                }
                // Both permission plugins receive the results in either branch; only the storage
                // override differs between the branches.
                Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
            else
            {
                Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public override void OnUserInteraction()
        {
            base.OnUserInteraction();
            // Each touch or key interaction extends the inactivity session and triggers the
            // session manager's network check.
            PrineRo.Inactivity.AppSessionManager.Instance.ExtendSession();
            PrineRo.Inactivity.AppSessionManager.Instance.NetWorkCheck();
        }

        /// <summary>
        /// Scans the first rows of the sent-SMS provider, in its default order, for a row whose
        /// address contains number and whose body equals content, both ignoring case. A match shows
        /// a toast and returns true. A null cursor, no match or any exception returns false.
        /// </summary>
        public bool SentItemVerification1(string number, string content)
        {
            bool sms = false;
            try
            {
                AppUpd.Net.Uri uriSms = AppUpd.Net.Uri.Parse("content://sms/sent");
                AppUpd.Database.ICursor c = AppUpd.App.Application.Context.ContentResolver.Query(uriSms, new string[] { "_id", "address", "date", "body" }, null, null, null);
                if (c != null)
                {
                    // Caps the scan at five rows: with 12 sent messages the loop reads 5, with 3
                    // it reads 3.
                    int maxRecordsToRead = Math.Min(c.Count, 5);

                    if (c.MoveToFirst())
                    {
                        for (int i = 0; i < maxRecordsToRead; i++)
                        {
                            string recipientNumber = c.GetString(c.GetColumnIndexOrThrow("address"));

                            string messageBody = c.GetString(c.GetColumnIndexOrThrow("body"));

                            // Contains on the address lets a number such as "5551234" match a
                            // stored "+15551234", while the body must match in full.
                            if (recipientNumber.Contains(number, StringComparison.OrdinalIgnoreCase) && messageBody.Equals(content, StringComparison.OrdinalIgnoreCase))
                            {
                                sms = true;
                                AppUpd.Widget.Toast.MakeText(Xamarin.Forms.Forms.Context, "SMS Verified", AppUpd.Widget.ToastLength.Short).Show();
                                c.Close();
                                break;
                            }
                            c.MoveToNext();
                        }
                    }
                    c.Close();
                }
                else
                {
                    sms = false;
                }
            }
            catch (Exception)
            {
                sms = false;
            }
            return sms;
        }
    }
}
