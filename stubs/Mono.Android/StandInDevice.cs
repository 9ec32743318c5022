// Stand-in for Mono.Android (not served here): the state of the one plain phone that the stand-in Android API acts on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public sealed class SimCard
    {
        public int SlotIndex { get; set; }
        public int SubscriptionId { get; set; }
        public string Number { get; set; }
        public string CarrierName { get; set; }
        public string IccId { get; set; }
        public string Imei { get; set; }
        public string Imsi { get; set; }
    }

    /// <summary>A row of the SMS content provider (content://sms). Type: 1 inbox, 2 sent, 5 failed.</summary>
    public sealed class SmsRecord
    {
        public long Id { get; set; }
        public string Address { get; set; }
        public string Sender { get; set; }
        public string Body { get; set; }
        public long Date { get; set; }
        public int Type { get; set; }
    }

    /// <summary>
    /// The phone: SIMs, SMS store, installer, settings, location, files, and what it shows (dialogs, toasts, started activities).
    /// A text platform renders <see cref="Dialogs"/> and <see cref="Toasts"/> and answers a dialog with <see cref="AlertDialog.Click"/>.
    /// </summary>
    public static class StandInDevice
    {
        public const string PackageName = "com.prinero.oblavo";

        static string installer; // null: not installed from a store
        /// <summary>For tests only: the installer package the package manager reports for the app.</summary>
        public static void SetInstaller(string installerPackageName) => installer = installerPackageName;
        internal static string Installer => installer;
        public static readonly HashSet<string> InstalledPackages = new HashSet<string> { PackageName };

        // The same phone Xamarin.Essentials' DeviceInfo describes (samsung SM-A515F, Android 13).
        public static string Model = "SM-A515F", Brand = "samsung", Device = "a51", Tags = "release-keys";
        public static string RadioVersion = "A515FXXU8HWE1";
        public static BuildVersionCodes SdkInt = BuildVersionCodes.Tiramisu;

        public static readonly List<SimCard> Sims = new List<SimCard>
        {
            new SimCard { SlotIndex = 0, SubscriptionId = 1, Number = "9876543210", CarrierName = "Airtel", IccId = "8991000900000000011", Imei = "356938035643809", Imsi = "404450000000001" },
            new SimCard { SlotIndex = 1, SubscriptionId = 2, Number = "9123456780", CarrierName = "Jio", IccId = "8991860000000000022", Imei = "356938035643817", Imsi = "405860000000002" },
        };
        public static SimCard DefaultSim => Sims.OrderBy(s => s.SlotIndex).FirstOrDefault();

        public static readonly Dictionary<string, string> SecureSettings = new Dictionary<string, string>
        {
            ["android_id"] = "8f3c2a91d47e6b05",
            ["development_settings_enabled"] = "0",
        };
        /// <summary>Java system properties (no http.proxyHost: no proxy).</summary>
        public static readonly Dictionary<string, string> SystemProperties = new Dictionary<string, string> { ["java.vm.name"] = "Dalvik" };

        public static bool AirplaneMode, WifiConnected, MobileDataConnected = true;
        /// <summary>The phone's language and region; Xamarin.Android runs the app's .NET code in it (dates dd/MM/yyyy).</summary>
        public static string Locale = "en-IN";
        public static bool LocationEnabled = true;
        public static double Latitude = 19.0760, Longitude = 72.8777;

        static string root;
        /// <summary>The device's file system: $OBLAVO_DEVICE_DIR (as Xamarin.Essentials' stand-in), else a temp folder of this process.</summary>
        public static string Root
        {
            get
            {
                if (root != null) return root;
                var dir = Environment.GetEnvironmentVariable("OBLAVO_DEVICE_DIR");
                root = string.IsNullOrEmpty(dir) ? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "oblavo-device-" + System.Diagnostics.Process.GetCurrentProcess().Id) : dir;
                System.IO.Directory.CreateDirectory(root);
                return root;
            }
        }
        public static string FilesDir { get { var d = System.IO.Path.Combine(Root, "data", "data", PackageName, "files"); System.IO.Directory.CreateDirectory(d); return d; } }
        /// <summary>A device path to a host path: paths already inside the device folder or the app's own folders (.NET's
        /// Personal/MyDocuments, which Xamarin maps to the app's files) stay; other absolute paths live under <see cref="Root"/>.</summary>
        public static string MapPath(string devicePath)
        {
            var own = new[] { Root, Environment.GetFolderPath(Environment.SpecialFolder.Personal), Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) };
            if (own.Any(o => o.Length > 0 && devicePath.StartsWith(o, StringComparison.Ordinal))) return devicePath;
            return System.IO.Path.Combine(Root, devicePath.TrimStart('/'));
        }

        static string serviceUrl;
        /// <summary>The bank stand-in whose SMS gateway (POST /sms) receives sent messages: set, else OBLAVO_SERVICE_URL, else http://localhost:5080/.</summary>
        public static string ServiceUrl
        {
            get { var env = Environment.GetEnvironmentVariable("OBLAVO_SERVICE_URL"); return serviceUrl ?? (string.IsNullOrEmpty(env) ? "http://localhost:5080/" : env); }
            set => serviceUrl = value;
        }
        public static readonly List<SmsRecord> SmsStore = new List<SmsRecord>();

        /// <summary>Sends from <paramref name="sim"/>: delivered to the gateway and stored as sent (2), or stored as failed (5).</summary>
        public static bool SendSms(SimCard sim, string destination, string text)
        {
            bool ok = sim != null && !AirplaneMode && PostToGateway(sim.Number, destination, text);
            lock (SmsStore)
                SmsStore.Add(new SmsRecord { Id = SmsStore.Count + 1, Address = destination, Sender = sim?.Number, Body = text, Date = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), Type = ok ? 2 : 5 });
            return ok;
        }
        static readonly Dictionary<string, int> received = new Dictionary<string, int>();
        /// <summary>Picks up the gateway's new messages for each SIM's number (GET /sms?recipient=), stores them in the
        /// inbox (1) and returns them, as the phone's incoming SMS.</summary>
        public static List<SmsRecord> ReceiveSms()
        {
            var incoming = new List<SmsRecord>();
            foreach (var sim in Sims)
            {
                string json;
                try
                {
                    using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                        json = Task.Run(() => http.GetStringAsync(ServiceUrl.TrimEnd('/') + "/sms?recipient=" + Uri.EscapeDataString(sim.Number ?? ""))).Result;
                }
                catch (Exception) { continue; }
                var all = Newtonsoft.Json.Linq.JArray.Parse(json);
                received.TryGetValue(sim.Number, out var seen);
                if (seen > all.Count) seen = 0; // the gateway started afresh
                lock (SmsStore)
                    for (int i = seen; i < all.Count; i++)
                    {
                        var sms = new SmsRecord { Id = SmsStore.Count + 1, Address = (string)all[i]["sender"], Sender = (string)all[i]["sender"], Body = (string)all[i]["text"], Date = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), Type = 1 };
                        SmsStore.Add(sms);
                        incoming.Add(sms);
                    }
                received[sim.Number] = all.Count;
            }
            return incoming;
        }

        static bool PostToGateway(string sender, string recipient, string text)
        {
            var json = "{\"sender\":" + Json(sender) + ",\"recipient\":" + Json(recipient) + ",\"text\":" + Json(text) + "}";
            try
            {
                using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                    return Task.Run(() => http.PostAsync(ServiceUrl.TrimEnd('/') + "/sms", new StringContent(json, Encoding.UTF8, "application/json"))).Result.IsSuccessStatusCode;
            }
            catch (Exception) { return false; }
        }
        static string Json(string s)
        {
            if (s == null) return "null";
            var b = new StringBuilder("\"");
            foreach (var c in s)
                b.Append(c == '"' ? "\\\"" : c == '\\' ? "\\\\" : c < 0x20 ? "\\u" + ((int)c).ToString("x4") : c.ToString());
            return b.Append('"').ToString();
        }

        /// <summary>Alert dialogs now showing, oldest first.</summary>
        public static readonly List<AlertDialog> Dialogs = new List<AlertDialog>();
        /// <summary>Toasts shown, oldest first (a text platform may clear what it has rendered).</summary>
        public static readonly List<Android.Widget.Toast> Toasts = new List<Android.Widget.Toast>();
        /// <summary>Intents of activities started outside the app (SMS app, browser, settings, PDF viewer).</summary>
        public static readonly List<Intent> StartedActivities = new List<Intent>();
        internal static ClipData Clip;

        public static Activity CurrentActivity { get; private set; }
        /// <summary>Launches an activity as Android does: OnCreate, then OnResume.</summary>
        public static void Start(Activity activity, Bundle savedInstanceState = null)
        {
            CurrentActivity = activity;
            activity.OnCreate(savedInstanceState);
            activity.OnResume();
        }

        internal static void StartActivity(Intent intent)
        {
            lock (StartedActivities) StartedActivities.Add(intent);
            var scheme = intent.Data?.Scheme;
            if (intent.Action == Intent.ActionSendto && (scheme == "smsto" || scheme == "sms"))
            {
                var body = intent.Extras.TryGetValue("sms_body", out var b) ? b as string : "";
                if (ComposeSms != null) ComposeSms(intent.Data.SchemeSpecificPart, body);
                else SendSms(DefaultSim, intent.Data.SchemeSpecificPart, body);
            }
            else if (intent.Action == Intent.ActionView && (scheme == "content" || scheme == "file"))
                ViewFile?.Invoke(System.IO.Path.GetFileName(intent.Data.Path));
        }
        /// <summary>The viewer that a view intent on a file opens (the file's name), shown by Xamarin.Forms' Android platform.</summary>
        public static Action<string> ViewFile;
        /// <summary>The messaging app that an SMS intent opens (destination, text): it shows the message for the user to send
        /// from the SIM they choose (see Xamarin.Forms' Android platform). Unset: the message goes at once from the default SIM.</summary>
        public static Action<string, string> ComposeSms;

        static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        internal static void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { lock (receivers) receivers.Add((receiver, filter)); }
        internal static void UnregisterReceiver(BroadcastReceiver receiver) { lock (receivers) receivers.RemoveAll(r => r.Receiver == receiver); }
        /// <summary>Delivers to receivers registered at run time and to the app's [IntentFilter] receivers (its manifest).</summary>
        internal static void Broadcast(Intent intent, int resultCode)
        {
            List<BroadcastReceiver> targets;
            lock (receivers) targets = receivers.Where(r => r.Filter.HasAction(intent.Action)).Select(r => r.Receiver).ToList();
            targets.AddRange(LoadedTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null
                    && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))
                .Select(t => (BroadcastReceiver)Activator.CreateInstance(t)));
            foreach (var r in targets)
            {
                r.ResultCode = (Result)resultCode;
                r.OnReceive(Application.Context, intent);
            }
        }
        internal static IEnumerable<Type> LoadedTypes() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
            .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } });
    }
}
