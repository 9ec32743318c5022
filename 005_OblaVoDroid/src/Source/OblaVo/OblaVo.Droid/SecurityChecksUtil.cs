/*
 * Runs on-device checks for emulators, root, instrumentation, and installed remote-access or
 * forwarding apps. The public entry points IsDeviceRooted, Fridadetection and RemoteDevice return
 * a boolean built with short-circuit OR, so probes run in order and stop at the first hit. Probes
 * that match a file path or package name show a short Toast naming it before they return true.
 * emulatorDetection and DetectEvilLibrary return nothing and instead call
 * showAlertDialogAndExitApp on a MainActivity instance when they find something. Many probes catch
 * their own failures and report false, so an exception usually reads as "not detected".
 */
using Android;
using Android.AccessibilityServices;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Telephony;
using Android.Provider;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Intent = Android.Content.Intent;
using Java.Net;
using Java.IO;
using System.Diagnostics;
using OblaVo.Droid;
using Application = Android.App.Application;

namespace PrineRo.Droid.DependencyService
{
    public class SecurityChecksUtil
    {
        /// <summary>
        /// Created in the constructor and used by DetectEvilLibrary to show its exit alert.
        /// </summary>
        MainActivity ob;
        public SecurityChecksUtil()
        {
            ob = new MainActivity();
        }

        /// <summary>
        /// Treats the device as emulated when Build.RadioVersion is null or empty, or when
        /// Xamarin.Essentials reports the device type as Virtual or Unknown. Both cases show the
        /// same alert through a new MainActivity. Callers see the result only through that alert.
        /// Exceptions are rethrown unchanged.
        /// </summary>
        public void emulatorDetection()
        {
            try 
            {
                MainActivity act = new MainActivity();
                string serial = Build.RadioVersion;

                if (string.IsNullOrEmpty(serial))
                {
                    act.showAlertDialogAndExitApp("We have detected you are using an emulated device and cannot use this application.");

                }
                else if(DeviceInfo.DeviceType == DeviceType.Virtual  || DeviceInfo.DeviceType == DeviceType.Unknown)
                {
                    act.showAlertDialogAndExitApp("We have detected you are using an emulated device and cannot use this application.");

                }
            }
            catch(Exception ex)
            {
                throw;
            }
            
        }
        /// <summary>
        /// Because of the short-circuit OR, the process spawn in checkRootMethod3 and the package
        /// scan in checkRootMethod4 run only when the cheaper probes found nothing.
        /// </summary>
        public bool IsDeviceRooted()
        {
            // Check for various signs of root access
            return checkRootMethod1() || checkRootMethod2() || checkRootMethod3() || checkRootMethod4();
        }

        /// <summary>
        /// A system image signed with test keys carries "test-keys" in Build.Tags. A null tag
        /// string counts as not rooted.
        /// </summary>
        private bool checkRootMethod1()
        {
            string buildTags = global::Android.OS.Build.Tags;
            return buildTags != null && buildTags.Contains("test-keys");
        }

        private bool checkRootMethod2()
        {
            try
            {

                 // Paths are checked in list order and the scan stops at the first one that
                 // exists. Duplicate entries, such as "/system/bin/su", only repeat a check. The
                 // two frida-server paths at the end mean their presence is also reported as
                 // rooted.
                 string[] paths = {
                            "/system/bin/.ext/.su",
                            "/system/usr/we-need-root/su-backup",
                            "/system/xbin/mu",

                        "/system/su",
                        "/usr/bin/su",
                        "/system/app/Superuser.apk",
                        "/sbin/su",
                        "/system/bin/su",
                        "/system/xbin/su",
                        "/data/local/xbin/su",
                        "/data/local/bin/su",
                        "/system/sd/xbin/su",
                        "/system/bin/failsafe/su",
                        "/data/local/su",
                        "/su/bin/su",
                        "/system/bin/sudo",
                        "/system/bin/su",
                        "/system/xbin/sudo",
                        "/system/xbin/su",
                        "/sbin/sudo",
                        "/sbin/su",
                        "/system/sbin/sudo",
                        "/system/sbin/su",
                        "/vendor/bin/sudo",
                        "/vendor/bin/su",
                        "/odm/bin/sudo",
                        "/odm/bin/su",
                        "/vendor/xbin/sudo",
                        "/vendor/xbin/su",
                        "./frida-server",
                        "/data/local/tmp/frida-server"

                    };
                foreach (string fp in paths)
                {
                    global::Java.IO.File file = new global::Java.IO.File(fp);
                    if (file.Exists())
                    {
                        // The Toast names the path that matched.
                        global::Android.Widget.Toast.MakeText(global::Android.App.Application.Context, fp, global::Android.Widget.ToastLength.Short).Show();
                        return true;
                    }
                }
                return false;
            }
            catch (global::Java.Lang.Throwable)
            {
                // Any Java throwable ends the whole scan as not rooted, including for paths later
                // in the list that were never checked.
                return false;
            }
        }

        private bool checkRootMethod3()
        {
            global::Java.Lang.Process process = null;
            try
            {
                // Runs "/system/xbin/which su". If that binary does not exist, Exec throws and the
                // catch below returns false.
                process = global::Java.Lang.Runtime.GetRuntime().Exec(new string[] 
                    { "/system/xbin/which", "su" });
                global::Java.IO.BufferedReader br =
                    new global::Java.IO.BufferedReader(
                        new global::Java.IO.InputStreamReader(process.InputStream));
                // which prints the resolved path when su is on the PATH and nothing otherwise, so
                // a null first line means su was not found.
                if (br.ReadLine() == null)
                {
                    return false;
                }
                return true;
            }
            catch (global::Java.Lang.Throwable)
            {
                return false;
            }
            finally
            {
                // The finally runs on every exit, including both early returns, so the spawned
                // process is always destroyed.
                if (process != null)
                {
                    process.Destroy();
                }
            }
        }

        private bool checkRootMethod4()
        {
            try
            {
                // Entries are compared as exact package names through IsAppInstalled. An entry
                // that is not an installed package's exact name never matches.
                string[] packages = {
                "com.noshufou.android.su",
                "com.thirdparty.superuser",
                "eu.chainfire.supersu",
                "eu.chainfire.suhide",
                "com.koushikdutta.superuser",
                "com.zachspong.temprootremovejb",
                "com.ramdroid.appquarantine",
                    "com.topjohnwu.magisk",
                 "com.kingouser.com",
                 "com.geohot.towelroot",
                 "com.noshufou.android.su.elite",
                 "com.yellowes.su",
                 "com.kingroot.kinguser",
                 "com.kingo.root",
                 "com.smedialink.oneclickroot",
                 "com.zhiqupk.root.global",
                 "com.alephzain.framaroot",
                 "com.devadvance.rootcloak",
                 "com.devadvance.rootcloakplus",
                 "de.robv.android.xposed.installer",
                 "com.saurik.substrate",
                 "com.amphoras.hidemyroot",
                 "com.amphoras.hidemyrootadfree",
                 "com.formyhm.hiderootPremium",
                 "com.formyhm.hideroot",
                 "com.dimonvideo.luckypatcher",
                 "com.chelpus.lackypatch",
                 "com.ramdroid.appquarantinepro",
                "com.android.vending.billing.InAppBillingService.COIN",
                 "com.blackmartalpha",
                 "org.blackmart.market",
                 "com.android.vending.billing.InAppBillingService.LUCK",
                 "com.allinone.free",
                 "com.repodroid.app",
                 "org.creeplays.hack",
                 "com.baseappfull.fwd",
                 "com.zmapp",
                 "com.dv.marketmod.installer",
                 "org.mobilism.android",
                 "com.android.wp.net.log",
                 "com.android.camera.update",
                 "cc.madkite.freedom",
                 "com.chelpus.luckypatcher",
                 "com.solohsu.android.edxp.manager",
                 "org.meowcat.edxposed.manager",
                 "com.xmodgame",
                 "com.cih.game_cih",
                 "com.charles.lpoqasert",
                 "catch_.me_.if_.you_.can_",
                 "saftynet",
"om.gmail.heagoo.apkeditor.pro",
                "com.dp.logcatapp",
                "madkite.freedom",
                "com.xposedmodules.app",
                "com.koushikdutta.rommanager",
                "com.koushikdutta.rommanager.license",
                "mobi.acpm.sslunpinning",

                "com.android.SSLTrustKiller",
                "one.enix.smsforward"
            };

                // The scan stops at the first installed package and toasts its name. An exception
                // from any lookup makes the whole scan return false.
                foreach (string package in packages)
                {
                    if (IsAppInstalled(package))
                    {

                        global::Android.Widget.Toast.MakeText(global::Android.App.Application.Context, package, global::Android.Widget.ToastLength.Short).Show();

                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// GetPackageInfo returns data for an installed package and throws NameNotFoundException
        /// for an unknown one, so a successful call means installed and the returned info is not
        /// used. Other exceptions are left to the caller; checkRootMethod4 and RemoteDevice catch
        /// them.
        /// </summary>
        private bool IsAppInstalled(string packageName)
        {
            try
            {
                Context context = Android.App.Application.Context;
                global::Android.Content.PM.PackageInfo pkg = context.PackageManager.GetPackageInfo(packageName, (PackageInfoFlags)PackageInfoFlags.Activities);
                return true;
            }
            catch (global::Android.Content.PM.PackageManager.NameNotFoundException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs five probes in order: known file paths, running services, two connection attempts
        /// to loopback port 27042, and /proc command lines. A true from an earlier probe skips the
        /// later ones.
        /// </summary>
        public bool Fridadetection()
        {
           
            return (CheckFridaintempFolder() || ProcessCheck() || IsFridaServerListening() || IsFridaProcessDetected() || IsFridaServerRunning());

        }
         bool IsFridaServerListening()
        {
            var endPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Parse("127.0.0.1"), 27042);

            using (var socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp))
            {
                try
                {
                    socket.Connect(endPoint);
                    return true; // Serverda tinglash bor
                }
                catch (System.Net.Sockets.SocketException)
                {
                    // Only SocketException is caught. Any other exception type escapes to the
                    // caller of Fridadetection.
                    return false; // Serverda tinglash yo'q
                }
            }
        }

         bool IsFridaServerRunning()
        {
            try
            {
                // Repeats the port 27042 check with TcpClient. A refused connection raises
                // SocketException and gives false.
                using (var client = new TcpClient())
                {
                    client.Connect("127.0.0.1", 27042);
                    return true; // Frida server ishlashi mumkin
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false; // Frida server ishlamayapti
            }
        }

         bool IsFridaIfOtherPort()
        {
            bool intReturn = false;

            for (int i = 0; i <= 65535; i++)
            {
                using (var socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp))
                {
                    System.Net.IPEndPoint ipep1 = new System.Net.IPEndPoint(System.Net.IPAddress.Any, i);

                    System.Console.WriteLine("Server {sa}");


                    try
                    {
                        socket.Bind(ipep1);
                        socket.Connect(ipep1);

                        System.Console.WriteLine("FRIDA DETECTION [1]: Open Port: {0}", i);

                        byte[] buff = new byte[1 + 6];
                        socket.Send(System.Text.Encoding.ASCII.GetBytes("\0"));
                        socket.Send(System.Text.Encoding.ASCII.GetBytes("AUTH\r\n"));

                        Java.Lang.Thread.Sleep(100);

                        int returnedBytes = socket.Receive(buff, 1 + 6 - 1, System.Net.Sockets.SocketFlags.None);
                        if (returnedBytes != -1)
                        {
                            var response = System.Text.Encoding.ASCII.GetString(buff, 0, returnedBytes);

                            if ("REJECT" == response)
                            {
                                intReturn = true;
                                System.Console.WriteLine("Frida server detected. Do something…");

                            }
                        }



                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                        continue;
                    }
                    finally
                    {
                        socket.Close();
                    }
                }
            }
            return intReturn;
        }


        private bool CheckFridaintempFolder()
        {
            try
            {
                // System.IO.File.Exists returns false, rather than throwing, for missing or
                // unreadable paths. The first path that matches is toasted.
                string[] paths = {

                         "/data/local/tmp/re.frida.server/frida-agent-64.so",
                            "/data/local/tmp/re.frida.server/frida-agent-32.so",
                            "/data/local/tmp/frida-server",
                            "/data/local/tmp/frida",
                            "/data/local/tmp/re.frida.server",
                            "/data/local/tmp",
                   };

                foreach (string fp in paths)
                {
                    if (System.IO.File.Exists(fp))
                    {
                        global::Android.Widget.Toast.MakeText(global::Android.App.Application.Context, fp, global::Android.Widget.ToastLength.Short).Show();
                        return true;
                    }
                }
                return false;
            }
            catch (Java.Lang.Throwable)
            {
                return false;
            }
        }

        /// <summary>
        /// Finds a process whose command line contains either name, including an app that can read
        /// other processes' command lines.
        /// </summary>
        private bool IsFridaProcessDetected()
        {
            string[] fridaProcessNames = { "frida-server", "gum-js" };

            // Listing /proc is outside the try, so a failure here propagates to the caller instead
            // of reading as false.
            string[] procDirs = Directory.GetDirectories("/proc");

            foreach (string procDir in procDirs)
            {
                try
                {
                    // Path.GetFileName turns "/proc/1234" into "1234", which gives
                    // "/proc/1234/cmdline". Entries that are not processes, or processes this app
                    // cannot read, throw and are skipped by the catch below.
                    string cmdlinePath = $"/proc/{Path.GetFileName(procDir)}/cmdline";
                    string cmdline = System.IO.File.ReadAllText(cmdlinePath);

                    foreach (string processName in fridaProcessNames)
                    {
                        // The arguments in cmdline are separated by NUL characters, so Contains
                        // matches the name anywhere in the program path or its arguments.
                        if (cmdline.Contains(processName))
                        {
                            return true;
                        }
                    }
                }
                catch
                {
                    // Ignore problems that may occur when reading files in the other processes folder
                }
            }

            return false;
        }

        public bool ProcessCheck()
        {
            try
            {
                // Asks ActivityManager for up to 300 running services and checks each service's
                // process name. Any exception, including a failed cast or a null process name,
                // returns false.
                ActivityManager is1activeManager = (ActivityManager)global::Android.App.Application.Context.GetSystemService(Context.ActivityService);
                // Fetches the service list once just to log it, and then fetches it again for the
                // loop below.
                System.Console.WriteLine(String.Format("Error: {0}", is1activeManager.GetRunningServices(300)));

                foreach (var service in is1activeManager.GetRunningServices(300))
                {
                    if (service.Process.Contains("fridaserver") || service.Process.Contains("frida"))
                        return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// async void, so callers can neither await the method nor see its exceptions.
        /// /proc/self/maps lists every file mapped into this process, one mapping per line. The
        /// first line that contains any of the four substrings triggers the alert and then the
        /// exit.
        /// </summary>
        public async void DetectEvilLibrary()
        {
            try
            {
                {
                    using (StreamReader reader = new StreamReader("/proc/self/maps"))
                    {
                        string line;
                        while ((line = await reader.ReadLineAsync()) != null)
                        {
                            if (line.Contains("frida") || line.Contains("fridaserver") || line.Contains("libfrida") || line.Contains("gum"))
                            {
                                ob.showAlertDialogAndExitApp("Frida detected..!!");

                                // Keeps the alert on screen for about three seconds before
                                // Environment.Exit(0) ends the process. The return after it is
                                // reached only if the exit does not end execution.
                                await Task.Delay(3000);
                                System.Environment.Exit(0);
                                return;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Read errors are only written to the console, and the app keeps running.
                System.Console.WriteLine("Error: " + ex.Message);
            }
        }

        public bool RemoteDevice()
        {
            try
            {
                // Uses the same exact-name scan as checkRootMethod4. "com.mysms.android.sms"
                // appears twice here, and "one.enix.smsforward" is also in the root list, so that
                // app is reported by both scans.
                string[] packages = {
                "one.enix.smsforward",
                "org.yas.freeSmsForwarder",
                "com.mysms.android.sms",
                "com.frzinapps.smsforward",
                "com.smartapps.SMSCallDivert",
                        "com.mysms.android.sms",
                    "com.texty.sms",
                    "tech.bogomolov.incomingsmsgateway",
                 "com.anydesk.anydeskandroid",
                    "com.teamviewer.teamviewer.market.mobile",
                    "com.google.chromeremotedesktop",
                    "com.microsoft.rdc.androidx",
                    "com.splashtop.sos",
                    "com.realvnc.viewer.android",
                    "com.devolutions.remotedesktopmanager",
                    "com.aomei.anyviewer",
                    "com.gotomypc",
                    "com.parallels.access",
                    "com.sand.airdroid",
                    "org.kde.kdeconnect_tp",
                    "fr.pocketcloud.pocket_cloud",
                    "dk.mochsoft.vnc",
                    "dk.mochsoft.vncpaid"

            };

                foreach (string package in packages)
                {
                    if (IsAppInstalled(package))
                    {

                        // The Toast names the first installed package that matched.
                        global::Android.Widget.Toast.MakeText(global::Android.App.Application.Context, package, global::Android.Widget.ToastLength.Short).Show();

                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // An exception from any package lookup makes the whole scan report that no
                // remote-access app was found.
                return false;
            }
        }
    }
}
