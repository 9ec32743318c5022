// Stand-in for Plugin.Media (not served here): the stand-in device's camera and gallery, which hold real PNG picture files.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Plugin.Media.Abstractions
{
    public class MediaFile
    {
        public MediaFile(string path) { Path = path; }
        public string Path { get; }
    }

    public class StoreMediaOptions
    {
        public string Name { get; set; }
    }

    public class StoreCameraMediaOptions : StoreMediaOptions
    {
        public bool SaveToAlbum { get; set; }
        public bool SaveMetaData { get; set; } = true;
    }

    public class PickMediaOptions
    {
        public bool SaveMetaData { get; set; } = true;
    }

    public interface IMedia
    {
        Task<bool> Initialize();
        bool IsPickPhotoSupported { get; }
        bool IsTakePhotoSupported { get; }
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default);
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();
    }

    class MediaImplementation : IMedia
    {
        bool initialized;

        // The device's folder: $OBLAVO_DEVICE_DIR, else a temp folder of this process (the same one Xamarin.Essentials uses).
        static string Folder(string name)
        {
            var dir = Environment.GetEnvironmentVariable("OBLAVO_DEVICE_DIR");
            if (string.IsNullOrEmpty(dir))
                dir = Path.Combine(Path.GetTempPath(), "oblavo-device-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            dir = Path.Combine(dir, name);
            Directory.CreateDirectory(dir);
            return dir;
        }

        public Task<bool> Initialize() => Task.FromResult(initialized = true);

        public bool IsPickPhotoSupported => true;

        public bool IsTakePhotoSupported => initialized;

        // The user picks the newest picture of the gallery (the gallery starts with one photo).
        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            var gallery = Folder("DCIM");
            var newest = new DirectoryInfo(gallery).GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            var path = newest?.FullName ?? Png.Write(Path.Combine(gallery, "IMG_0001.png"), 1);
            return Task.FromResult(new MediaFile(path));
        }

        // The camera takes a picture (its colours follow the clock) and stores it under the given name.
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default)
        {
            if (!initialized) throw new InvalidOperationException("Call Initialize() before taking a photo.");
            token.ThrowIfCancellationRequested();
            var name = string.IsNullOrEmpty(options?.Name) ? "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png" : Path.GetFileName(options.Name);
            var path = Png.Write(Unique(Path.Combine(Folder("Pictures"), name)), DateTime.Now.Ticks);
            if (options?.SaveToAlbum == true)
                File.Copy(path, Unique(Path.Combine(Folder("DCIM"), Path.GetFileName(path))));
            return Task.FromResult(new MediaFile(path));
        }

        static string Unique(string path)
        {
            for (int i = 1; File.Exists(path); i++)
                path = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "_" + i + Path.GetExtension(path));
            return path;
        }
    }

    // Writes a 64x64 RGB PNG: a colour gradient seeded by a number.
    static class Png
    {
        public static string Write(string path, long seed)
        {
            const int size = 64;
            using (var image = new Image<Rgb24>(size, size))
            {
                for (int y = 0; y < size; y++)
                    for (int x = 0; x < size; x++)
                        image[x, y] = new Rgb24((byte)(x * 4 + seed), (byte)(y * 4 + (seed >> 8)), (byte)((x + y) * 2 + (seed >> 16)));
                image.SaveAsPng(path);
            }
            return path;
        }
    }
}
