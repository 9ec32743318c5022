// Stand-ins for Lottie.Forms and ImageFromXamarinUI (not served here): an animation view, and a "screenshot" of a view.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.PixelFormats;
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
            using (var image = new Image<Rgb24>(width, height, new Rgb24(255, 255, 255)))
            using (var png = new MemoryStream())
            {
                image.Metadata.GetPngMetadata().TextData.Add(new PngTextData("Description", description, "", ""));
                image.SaveAsPng(png);
                return png.ToArray();
            }
        }
    }
}
