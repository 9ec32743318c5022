// Stand-ins for Lottie.Forms and ImageFromXamarinUI (not served here): an animation view, and a "screenshot" of a view.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View { }
}

namespace ImageFromXamarinUI
{
    public static class VisualElementExtension
    {
        // The picture of a view: a white PNG of the view's size whose iTXt "Description" holds the text the view shows, line by line.
        public static Task<Stream> CaptureImageAsync(this VisualElement view)
        {
            var lines = new List<string>();
            Collect(view, lines);
            int width = view.WidthRequest > 0 ? (int)view.WidthRequest : 360;
            int height = view.HeightRequest > 0 ? (int)view.HeightRequest : 20 + 20 * lines.Count;
            return Task.FromResult<Stream>(new MemoryStream(Png(width, height, string.Join("\n", lines))));
        }

        static void Collect(Element e, List<string> lines)
        {
            if (e is VisualElement v && !v.IsVisible) return;
            var type = e.GetType();
            var text = type.GetProperty("Text")?.GetValue(e) as string;
            if (string.IsNullOrEmpty(text)) text = type.GetProperty("FormattedText")?.GetValue(e)?.ToString();
            if (!string.IsNullOrEmpty(text)) { lines.Add(text); return; }
            foreach (var child in e.LogicalChildren) Collect(child, lines);
        }

        static byte[] Png(int width, int height, string description)
        {
            var raw = new byte[height * (width * 3 + 1)];
            for (int i = 0; i < raw.Length; i++) raw[i] = i % (width * 3 + 1) == 0 ? (byte)0 : (byte)255;
            var zlib = new MemoryStream();
            zlib.WriteByte(0x78); zlib.WriteByte(0x01);
            using (var deflate = new DeflateStream(zlib, CompressionLevel.Optimal, true)) deflate.Write(raw, 0, raw.Length);
            uint a = 1, b = 0;
            foreach (var v in raw) { a = (a + v) % 65521; b = (b + a) % 65521; }
            Big(zlib, (b << 16) | a);

            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var header = new MemoryStream();
            Big(header, (uint)width); Big(header, (uint)height);
            header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);  // 8 bits, RGB
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "iTXt", Encoding.ASCII.GetBytes("Description\0\0\0\0\0").Concat(Encoding.UTF8.GetBytes(description)).ToArray());
            Chunk(png, "IDAT", zlib.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            Big(s, (uint)data.Length);
            s.Write(body, 0, body.Length);
            uint c = 0xFFFFFFFFu;
            foreach (var v in body)
            {
                c ^= v;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            }
            Big(s, c ^ 0xFFFFFFFFu);
        }

        static void Big(Stream s, uint v)
        {
            s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v);
        }
    }
}
