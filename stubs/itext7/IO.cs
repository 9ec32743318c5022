// Stand-in for itext7 (not served here): iText.IO — standard font names and image data.
using System;

namespace iText.IO.Font.Constants
{
    public sealed class StandardFonts
    {
        public const string TIMES_ROMAN = "Times-Roman";
        public const string TIMES_BOLD = "Times-Bold";
    }
}

namespace iText.IO.Image
{
    public class ImageData
    {
        internal readonly byte[] Bytes;
        internal readonly int Width, Height;
        internal PdfSharpCore.Drawing.XImage XImage;  // made once, on first drawing

        internal ImageData(byte[] bytes, int width, int height)
        {
            Bytes = bytes;
            Width = width;
            Height = height;
        }
    }

    public sealed class ImageDataFactory
    {
        public static ImageData Create(byte[] bytes)
        {
            var info = bytes == null ? null : SixLabors.ImageSharp.Image.Identify(bytes);
            if (info == null) throw new ArgumentException("Image type not supported.", nameof(bytes));
            return new ImageData(bytes, info.Width, info.Height);
        }
    }
}
