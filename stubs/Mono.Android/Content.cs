// Stand-in for Mono.Android (not served here): Android.Content (+ .PM, .Res), Android.Net, Android.Database, Android.Provider.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string TelephonyService = "phone", ClipboardService = "clipboard", ActivityService = "activity";
        static readonly ContentResolver contentResolver = new ContentResolver();
        static readonly PM.PackageManager packageManager = new PM.PackageManager();
        static readonly Res.Resources resources = new Res.Resources();
        public ContentResolver ContentResolver => contentResolver;
        public PM.PackageManager PackageManager => packageManager;
        public virtual Res.Resources Resources => resources;
        public Context ApplicationContext => Application.Context;
        public string PackageName => StandInDevice.PackageName;
        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case TelephonyService: return new Android.Telephony.TelephonyManager(StandInDevice.DefaultSim);
                case ClipboardService: return new ClipboardManager();
                case ActivityService: return new ActivityManager();
                default: return null;
            }
        }
        public void StartActivity(Intent intent) => StandInDevice.StartActivity(intent);
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, ActivityFlags flags)
        {
            if (receiver != null) StandInDevice.RegisterReceiver(receiver, filter); // a null receiver only asks for a sticky broadcast: none here
            return null;
        }
        public void UnregisterReceiver(BroadcastReceiver receiver) => StandInDevice.UnregisterReceiver(receiver);
    }
    public class ContextWrapper : Context { }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 0x1, GrantWriteUriPermission = 0x2, BroughtToFront = 0x400000, NewTask = 0x10000000, NoHistory = 0x40000000 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW", ActionSendto = "android.intent.action.SENDTO";
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) : this(action) { Data = uri; }
        public string Action { get; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public string Package { get; private set; }
        public ActivityFlags Flags { get; private set; }
        internal IReadOnlyDictionary<string, object> Extras => extras;
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { extras[name] = value; return this; }
        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.TryGetValue(name, out var v) && v is bool b ? b : defaultValue;
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public override string ToString() => "Intent { act=" + Action + (Data != null ? " dat=" + Data : "") + (Type != null ? " typ=" + Type : "") + " }";
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        public IntentFilter(string action) { actions.Add(action); }
        public bool HasAction(string action) => actions.Contains(action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public Result ResultCode { get; set; }
        public abstract void OnReceive(Context context, Intent intent);
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Label { get; set; }
        public string Permission { get; set; }
    }

    public class ClipData : Java.Lang.Object
    {
        readonly string label, text;
        ClipData(string label, string text) { this.label = label; this.text = text; }
        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);
        public override string ToString() => "ClipData { text/plain \"" + label + "\" {T:" + text + "} }";
    }
    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get => StandInDevice.Clip; set => StandInDevice.Clip = value; }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
    public class ActivityNotFoundException : Java.Lang.Exception { public ActivityNotFoundException(string message) : base(message) { } }

    public class ContentResolver : Java.Lang.Object
    {
        static readonly Dictionary<string, int> smsBoxes = new Dictionary<string, int> { ["inbox"] = 1, ["sent"] = 2, ["failed"] = 5 };
        static readonly string[] smsColumns = { "_id", "address", "date", "body", "type" };

        public string GetType(Android.Net.Uri uri)
        {
            if (uri.Authority == "sms") return "vnd.android-dir/mms-sms";
            switch (System.IO.Path.GetExtension(uri.Path ?? "").ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".png": return "image/png";
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".txt": return "text/plain";
                default: return "application/octet-stream";
            }
        }

        /// <summary>The SMS provider: content://sms[/inbox|/sent|/failed], newest first. Other providers are not on this phone (null).</summary>
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            if (uri.Authority != "sms") return null;
            if (selection != null || sortOrder != null) throw new NotSupportedException("The stand-in SMS provider has no SQL selection/sort.");
            var box = (uri.Path ?? "").Trim('/');
            int type = 0;
            if (box.Length > 0 && !smsBoxes.TryGetValue(box, out type)) return null;
            var columns = projection ?? smsColumns;
            var cursor = new Android.Database.MatrixCursor(columns);
            List<SmsRecord> rows;
            lock (StandInDevice.SmsStore) rows = StandInDevice.SmsStore.Where(m => type == 0 || m.Type == type).OrderByDescending(m => m.Date).ThenByDescending(m => m.Id).ToList();
            foreach (var m in rows)
                cursor.AddRow(columns.Select(c => c == "_id" ? m.Id : c == "address" ? m.Address : c == "date" ? m.Date : c == "body" ? m.Body : c == "type" ? (object)m.Type
                    : throw new Java.Lang.IllegalArgumentException("Invalid column " + c)).ToArray());
            return cursor;
        }
    }
}

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Java.Lang.Exception { public NameNotFoundException(string name) : base(name) { } }
        public string GetInstallerPackageName(string packageName)
        {
            if (!StandInDevice.InstalledPackages.Contains(packageName)) throw new Java.Lang.IllegalArgumentException("Unknown package: " + packageName);
            return packageName == StandInDevice.PackageName ? StandInDevice.Installer : null;
        }
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            StandInDevice.InstalledPackages.Contains(packageName) ? new PackageInfo(packageName) : throw new NameNotFoundException(packageName);
    }
    public class PackageInfo : Java.Lang.Object
    {
        internal PackageInfo(string packageName) { PackageName = packageName; }
        public string PackageName { get; }
    }
    [Flags] public enum PackageInfoFlags { Activities = 1 }
    public enum Permission { Denied = -1, Granted = 0 }
    [Flags] public enum ConfigChanges { Orientation = 0x80, ScreenLayout = 0x100, UiMode = 0x200, ScreenSize = 0x400, SmallestScreenSize = 0x800 }
    public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Configuration Configuration { get; private set; } = new Configuration { FontScale = 1f };
        public Android.Util.DisplayMetrics DisplayMetrics { get; private set; } = new Android.Util.DisplayMetrics();
        [Obsolete]
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics)
        {
            Configuration = config;
            if (metrics != null) DisplayMetrics = metrics;
        }
    }
    public class Configuration : Java.Lang.Object
    {
        public float FontScale { get; set; }
        public void SetToDefaults() => FontScale = 1f;
    }
    public class ColorStateList : Java.Lang.Object
    {
        ColorStateList(Android.Graphics.Color color) { DefaultColor = color; }
        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(color);
        public int DefaultColor { get; }
    }
}

namespace Android.Net
{
    /// <summary>scheme:scheme-specific-part, with //authority/path for hierarchical URIs.</summary>
    public sealed class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text)
        {
            this.text = text;
            int colon = text.IndexOf(':');
            if (colon > 0 && text.Take(colon).All(c => char.IsLetterOrDigit(c) || c == '+' || c == '-' || c == '.')) { Scheme = text.Substring(0, colon); SchemeSpecificPart = text.Substring(colon + 1); }
            else SchemeSpecificPart = text;
            var rest = SchemeSpecificPart.Split('?', '#')[0];
            if (rest.StartsWith("//")) { int slash = rest.IndexOf('/', 2); Authority = slash < 0 ? rest.Substring(2) : rest.Substring(2, slash - 2); Path = slash < 0 ? "" : rest.Substring(slash); }
            else if (Scheme == null || rest.StartsWith("/")) Path = rest;
        }
        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));
        public string Scheme { get; }
        public string SchemeSpecificPart { get; }
        public string Authority { get; }
        public string Path { get; }
        public override string ToString() => text;
    }
}

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        string GetString(int columnIndex);
        int GetColumnIndexOrThrow(string columnName);
        void Close();
    }
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<object[]> rows = new List<object[]>();
        int position = -1;
        bool closed;
        public MatrixCursor(string[] columnNames) { columns = columnNames; }
        public void AddRow(object[] columnValues) => rows.Add(columnValues);
        public int Count => rows.Count;
        public bool MoveToFirst() { position = 0; return rows.Count > 0; }
        public bool MoveToNext() { if (position < rows.Count) position++; return position < rows.Count; }
        public string GetString(int columnIndex)
        {
            if (closed) throw new Java.Lang.IllegalArgumentException("Cursor is closed");
            if (position < 0 || position >= rows.Count) throw new Java.Lang.IllegalArgumentException("Index " + position + " requested, with a size of " + rows.Count);
            return rows[position][columnIndex]?.ToString();
        }
        public int GetColumnIndexOrThrow(string columnName)
        {
            int i = Array.IndexOf(columns, columnName);
            return i >= 0 ? i : throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist");
        }
        public void Close() => closed = true;
    }
}

namespace Android.Provider
{
    public sealed class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public sealed class Secure
        {
            public const string AndroidId = "android_id", DevelopmentSettingsEnabled = "development_settings_enabled";
            public static string GetString(Android.Content.ContentResolver resolver, string name) => StandInDevice.SecureSettings.TryGetValue(name, out var v) ? v : null;
            public static int GetInt(Android.Content.ContentResolver cr, string name, int def) => int.TryParse(GetString(cr, name), out var v) ? v : def;
        }
        public sealed class Global
        {
            public const string AirplaneModeOn = "airplane_mode_on";
            public static int GetInt(Android.Content.ContentResolver cr, string name, int def) => name == AirplaneModeOn ? (StandInDevice.AirplaneMode ? 1 : 0) : def;
        }
    }
}
