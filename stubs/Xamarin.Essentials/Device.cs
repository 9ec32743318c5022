// Stand-in for Xamarin.Essentials (not served here): what the stand-in device says about itself, its permissions and clipboard.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum DeviceType { Unknown = 0, Physical = 1, Virtual = 2 }

    public readonly struct DevicePlatform
    {
        readonly string name;
        internal DevicePlatform(string name) { this.name = name; }
        public override string ToString() => name ?? string.Empty;
    }

    public readonly struct DeviceIdiom
    {
        readonly string name;
        internal DeviceIdiom(string name) { this.name = name; }
        public override string ToString() => name ?? string.Empty;
    }

    // The stand-in device: a physical Android phone unless a test says otherwise.
    public static class DeviceInfo
    {
        public static string Name { get; set; } = "OblaVo stand-in phone";
        public static string Model { get; set; } = "SM-A515F";
        public static string Manufacturer { get; set; } = "samsung";
        public static DeviceType DeviceType { get; set; } = DeviceType.Physical;
        public static Version Version { get; set; } = new Version(13, 0);
        public static DevicePlatform Platform => new DevicePlatform("Android");
        public static DeviceIdiom Idiom => new DeviceIdiom("Phone");
    }

    public enum PermissionStatus { Unknown = 0, Denied = 1, Granted = 3 }

    public static class Permissions
    {
        // What the device's user answers when a permission is requested (granted unless a test sets otherwise).
        public static readonly Dictionary<Type, PermissionStatus> Answers = new Dictionary<Type, PermissionStatus>();
        static readonly Dictionary<Type, PermissionStatus> given = new Dictionary<Type, PermissionStatus>();

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public virtual Task<PermissionStatus> CheckStatusAsync()
            {
                lock (given) return Task.FromResult(given.TryGetValue(GetType(), out var s) ? s : PermissionStatus.Unknown);
            }

            public virtual Task<PermissionStatus> RequestAsync()
            {
                lock (given)
                {
                    var answer = Answers.TryGetValue(GetType(), out var a) ? a : PermissionStatus.Granted;
                    given[GetType()] = answer;
                    return Task.FromResult(answer);
                }
            }
        }

        public abstract class BasePlatformPermission : BasePermission { }
        public class LocationWhenInUse : BasePlatformPermission { }
        public class Phone : BasePlatformPermission { }
        public class Sms : BasePlatformPermission { }
    }

    public static class Clipboard
    {
        static string text;

        public static bool HasText => !string.IsNullOrEmpty(text);

        public static Task SetTextAsync(string text)
        {
            Clipboard.text = text;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(text);
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message) { }
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
        public FeatureNotEnabledException(string message) : base(message) { }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }

    public class NotImplementedInReferenceAssemblyException : NotImplementedException
    {
        public NotImplementedInReferenceAssemblyException()
            : base("This functionality is not implemented in the portable version of this assembly.") { }
    }
}
