// Stand-in for Xamarin.Essentials (not served here): SecureStorage, Preferences and FileSystem, kept in the stand-in device's folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    // The stand-in device's folder: $OBLAVO_DEVICE_DIR, else a temp folder of this process.
    static class DeviceFolder
    {
        static readonly object Gate = new object();

        public static string Path
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("OBLAVO_DEVICE_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "oblavo-device-" + Process.GetCurrentProcess().Id);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        // A key/value store kept as one JSON file of the device; read on every access so other processes see it too.
        public static string Get(string file, string key)
        {
            lock (Gate)
                return Load(file).TryGetValue(key, out var v) ? v : null;
        }

        public static void Set(string file, string key, string value)
        {
            lock (Gate)
            {
                var all = Load(file);
                if (value == null) all.Remove(key); else all[key] = value;
                File.WriteAllText(System.IO.Path.Combine(Path, file), JsonConvert.SerializeObject(all, Formatting.Indented));
            }
        }

        static Dictionary<string, string> Load(string file)
        {
            var path = System.IO.Path.Combine(Path, file);
            return File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }
    }

    public static class SecureStorage
    {
        const string File = "securestorage.json";

        public static Task<string> GetAsync(string key)
        {
            if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));
            return Task.FromResult(DeviceFolder.Get(File, key));
        }

        public static Task SetAsync(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));
            if (value == null) throw new ArgumentNullException(nameof(value));
            DeviceFolder.Set(File, key, value);
            return Task.CompletedTask;
        }
    }

    public static class Preferences
    {
        const string File = "preferences.json";

        public static string Get(string key, string defaultValue) => DeviceFolder.Get(File, key) ?? defaultValue;

        public static void Set(string key, string value) => DeviceFolder.Set(File, key, value);
    }

    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var dir = Path.Combine(DeviceFolder.Path, "files");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }
}
