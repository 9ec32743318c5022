// Stand-in for Xamarin.Essentials (not served here): the device's location, and what the app asks the phone to open or share.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }
    }

    public enum GeolocationAccuracy { Lowest = 1, Medium = 3, Best = 5 }

    public class GeolocationRequest
    {
        internal readonly GeolocationAccuracy Accuracy;
        internal readonly TimeSpan Timeout;

        public GeolocationRequest(GeolocationAccuracy accuracy) : this(accuracy, TimeSpan.Zero) { }

        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            Accuracy = accuracy;
            Timeout = timeout;
        }
    }

    public static class Geolocation
    {
        // Where the stand-in device is (a bank branch in Hyderabad); null = location services off.
        public static Location DeviceLocation { get; set; } = new Location(17.4065, 78.4772) { Altitude = 505 };

        public static Task<Location> GetLocationAsync(GeolocationRequest request) => GetLocationAsync(request, CancellationToken.None);

        public static Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken)
        {
            cancelToken.ThrowIfCancellationRequested();
            // As on the phone, a missing location permission is asked for first.
            var permission = new Permissions.LocationWhenInUse();
            var status = permission.CheckStatusAsync().Result;
            if (status != PermissionStatus.Granted) status = permission.RequestAsync().Result;
            if (status != PermissionStatus.Granted)
                throw new PermissionException("LocationWhenInUse permission was not granted: " + status);
            var here = DeviceLocation;
            if (here == null)
                throw new FeatureNotEnabledException("Location services are not enabled on device.");
            // A coarse fix (the lowest accuracy) is good to about a kilometre.
            int digits = request.Accuracy == GeolocationAccuracy.Lowest ? 2 : request.Accuracy == GeolocationAccuracy.Medium ? 4 : 6;
            return Task.FromResult(new Location(Math.Round(here.Latitude, digits), Math.Round(here.Longitude, digits)) { Altitude = here.Altitude });
        }
    }

    public static class Launcher
    {
        // What the app made the phone open (browser, share sheet, maps), in order; the text platform shows it.
        public static readonly List<string> Opened = new List<string>();

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            if (uri == null) throw new ArgumentNullException(nameof(uri));
            Record(uri.AbsoluteUri);
            return Task.CompletedTask;
        }

        internal static void Record(string what)
        {
            lock (Opened) Opened.Add(what);
        }
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }
    }

    public static class Map
    {
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            if (location == null) throw new ArgumentNullException(nameof(location));
            var at = string.Format(CultureInfo.InvariantCulture, "{0},{1}", location.Latitude, location.Longitude);
            var name = options?.Name;
            Launcher.Record("geo:" + at + "?q=" + at + (string.IsNullOrEmpty(name) ? "" : "(" + Uri.EscapeDataString(name) + ")"));
            return Task.CompletedTask;
        }
    }

    public abstract class FileBase
    {
        internal readonly string FullPath, ContentType;

        protected FileBase(string fullPath, string contentType)
        {
            if (string.IsNullOrEmpty(fullPath)) throw new ArgumentNullException(nameof(fullPath));
            FullPath = fullPath;
            ContentType = contentType;
        }
    }

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath) : base(fullPath, null) { }
        public ShareFile(string fullPath, string contentType) : base(fullPath, contentType) { }
    }

    public abstract class ShareRequestBase
    {
        public string Title { get; set; }
        public System.Drawing.Rectangle PresentationSourceBounds { get; set; }
    }

    public class ShareTextRequest : ShareRequestBase
    {
        public string Text { get; set; }
    }

    public class ShareFileRequest : ShareRequestBase
    {
        public ShareFile File { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            if (string.IsNullOrEmpty(request?.Text)) throw new ArgumentException("No text to share.", nameof(request));
            Launcher.Record("share text: " + (request.Title == null ? "" : request.Title + ": ") + request.Text);
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareFileRequest request)
        {
            if (request?.File == null) throw new ArgumentException("No file to share.", nameof(request));
            if (!System.IO.File.Exists(request.File.FullPath)) throw new System.IO.FileNotFoundException("The file to share does not exist.", request.File.FullPath);
            Launcher.Record("share file: " + (request.Title == null ? "" : request.Title + ": ") + request.File.FullPath
                + (request.File.ContentType == null ? "" : " (" + request.File.ContentType + ")"));
            return Task.CompletedTask;
        }
    }
}
