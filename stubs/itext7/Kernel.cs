// Stand-in for itext7 (not served here): iText.Kernel — colours, fonts, geometry, and the PDF document, written by PdfSharpCore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharpCore.Drawing;
using iText.Kernel.Colors;
using iText.Kernel.Geom;
using Sharp = PdfSharpCore.Pdf;

namespace iText.Kernel.Colors
{
    public class Color
    {
        internal readonly XColor X;
        internal Color(XColor x) { X = x; }
    }

    public class DeviceRgb : Color
    {
        public DeviceRgb(int r, int g, int b) : base(XColor.FromArgb(Clamp(r), Clamp(g), Clamp(b))) { }
        static int Clamp(int v) => Math.Max(0, Math.Min(255, v));
    }

    public class ColorConstants
    {
        public static readonly Color BLACK = new DeviceRgb(0, 0, 0);
        public static readonly Color WHITE = new DeviceRgb(255, 255, 255);
        public static readonly Color GRAY = new DeviceRgb(128, 128, 128);
        public static readonly Color LIGHT_GRAY = new DeviceRgb(192, 192, 192);
    }
}

namespace iText.Kernel.Font
{
    // One of the standard 14 PDF fonts, drawn with the DejaVu face of the same kind (sans, serif, mono).
    public class PdfFont
    {
        internal readonly string Family;
        internal readonly bool Bold, Italic;
        readonly Dictionary<(float, bool), XFont> sized = new Dictionary<(float, bool), XFont>();

        internal PdfFont(string family, bool bold, bool italic)
        {
            Family = family;
            Bold = bold;
            Italic = italic;
        }

        internal XFont At(float size, bool bold)
        {
            lock (sized)
            {
                if (!sized.TryGetValue((size, bold), out var f))
                {
                    var style = (bold || Bold ? XFontStyle.Bold : 0) | (Italic ? XFontStyle.Italic : 0);
                    sized[(size, bold)] = f = new XFont(Family, size, style, new XPdfFontOptions(Sharp.PdfFontEncoding.Unicode));
                }
                return f;
            }
        }
    }

    public sealed class PdfFontFactory
    {
        public static PdfFont CreateFont(string fontProgram)
        {
            var name = (fontProgram ?? "").Trim();
            var lower = name.ToLowerInvariant();
            string family = lower.StartsWith("helvetica") ? "DejaVu Sans" : lower.StartsWith("times") ? "DejaVu Serif"
                : lower.StartsWith("courier") ? "DejaVu Sans Mono" : null;
            if (family == null) throw new IOException("Font file " + name + " not found (the stand-in knows the standard 14 fonts only).");
            return new PdfFont(family, lower.Contains("bold"), lower.Contains("italic") || lower.Contains("oblique"));
        }

        internal static readonly PdfFont Helvetica = CreateFont("Helvetica");
    }
}

namespace iText.Kernel.Geom
{
    public class Rectangle
    {
        protected float x, y, width, height;

        internal Rectangle(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public virtual float GetLeft() => x;
        public virtual float GetBottom() => y;
        public virtual float GetWidth() => width;
        public virtual float GetHeight() => height;
    }

    public class PageSize : Rectangle
    {
        public static readonly PageSize A4 = new PageSize(595, 842);

        internal PageSize(float width, float height) : base(0, 0, width, height) { }

        public virtual PageSize Rotate() => new PageSize(height, width);
    }
}

namespace iText.Kernel.Pdf
{
    public sealed class EncryptionConstants
    {
        public const int ALLOW_PRINTING = 4 | 2048;
        public const int ENCRYPTION_AES_128 = 2;
        public const int DO_NOT_ENCRYPT_METADATA = 8;
    }

    public class WriterProperties
    {
        internal byte[] UserPassword, OwnerPassword;
        internal int Permissions;
        internal bool Encrypt;

        // PdfSharpCore encrypts with 128-bit RC4 only; the passwords and the printing permission are kept.
        public virtual WriterProperties SetStandardEncryption(byte[] userPassword, byte[] ownerPassword, int permissions, int encryptionAlgorithm)
        {
            UserPassword = userPassword;
            OwnerPassword = ownerPassword;
            Permissions = permissions;
            Encrypt = true;
            return this;
        }
    }

    public class PdfWriter
    {
        internal readonly Stream Stream;
        internal readonly WriterProperties Properties;

        public PdfWriter(string filename) : this(new FileStream(filename, FileMode.Create, FileAccess.Write)) { }
        public PdfWriter(Stream os) : this(os, new WriterProperties()) { }

        public PdfWriter(Stream os, WriterProperties properties)
        {
            Stream = os ?? throw new ArgumentNullException(nameof(os));
            Properties = properties ?? new WriterProperties();
        }

        public virtual void Close() => Stream.Dispose();
    }

    public class PdfReader
    {
        internal readonly string Path;

        public PdfReader(string filename)
        {
            if (!File.Exists(filename)) throw new FileNotFoundException("PDF to read not found.", filename);
            Path = filename;
        }

        public virtual void Close() { }
    }

    public class PdfPage
    {
        internal readonly Sharp.PdfPage Page;
        XGraphics gfx;

        internal PdfPage(Sharp.PdfPage page) { Page = page; }

        internal XGraphics Gfx => gfx ?? (gfx = XGraphics.FromPdfPage(Page, XGraphicsPdfPageOptions.Append));
        internal float Height => (float)Page.Height.Point;

        internal void Finish()
        {
            gfx?.Dispose();
            gfx = null;
        }

        public virtual Rectangle GetPageSize() => new Rectangle(0, 0, (float)Page.Width.Point, (float)Page.Height.Point);
    }

    public class PdfDocument
    {
        internal readonly Sharp.PdfDocument Doc;
        internal readonly List<PdfPage> Pages = new List<PdfPage>();
        readonly PdfWriter writer;
        bool closed;

        public PdfDocument(PdfWriter writer)
        {
            this.writer = writer ?? throw new ArgumentNullException(nameof(writer));
            Doc = new Sharp.PdfDocument();
        }

        // Stamping mode: the reader's pages are written again through the writer (e.g. encrypted).
        public PdfDocument(PdfReader reader, PdfWriter writer)
        {
            this.writer = writer ?? throw new ArgumentNullException(nameof(writer));
            Doc = Sharp.IO.PdfReader.Open(reader.Path, Sharp.IO.PdfDocumentOpenMode.Modify);
            Pages.AddRange(Doc.Pages.Cast<Sharp.PdfPage>().Select(p => new PdfPage(p)));
        }

        internal PdfPage AddPage(PageSize size)
        {
            var p = Doc.AddPage();
            p.Width = XUnit.FromPoint(size.GetWidth());
            p.Height = XUnit.FromPoint(size.GetHeight());
            var page = new PdfPage(p);
            Pages.Add(page);
            return page;
        }

        public virtual int GetNumberOfPages() => Pages.Count;

        public virtual PdfPage GetPage(int pageNum)
        {
            if (pageNum < 1 || pageNum > Pages.Count) throw new ArgumentOutOfRangeException(nameof(pageNum), "Requested page number " + pageNum + " is out of bounds.");
            return Pages[pageNum - 1];
        }

        public virtual void Close()
        {
            if (closed) return;
            closed = true;
            foreach (var p in Pages) p.Finish();
            var props = writer.Properties;
            if (props.Encrypt)
            {
                string Text(byte[] b) => b == null ? null : new string(b.Select(c => (char)c).ToArray());
                var s = Doc.SecuritySettings;
                s.UserPassword = Text(props.UserPassword) ?? "";
                s.OwnerPassword = Text(props.OwnerPassword) is string o && o.Length > 0 ? o : Guid.NewGuid().ToString("N");
                s.PermitPrint = s.PermitFullQualityPrint = (props.Permissions & 4) != 0;
                s.PermitModifyDocument = (props.Permissions & 8) != 0;
                s.PermitExtractContent = (props.Permissions & 16) != 0;
                s.PermitAnnotations = (props.Permissions & 32) != 0;
                s.DocumentSecurityLevel = Sharp.Security.PdfDocumentSecurityLevel.Encrypted128Bit;
            }
            Doc.Save(writer.Stream, false);
            writer.Close();
        }
    }
}

namespace iText.Kernel.Pdf.Canvas
{
    // Drawing operators straight onto a page: a path of rectangles, stroked with the current line width and colour.
    public class PdfCanvas
    {
        readonly PdfPage page;
        readonly List<XRect> path = new List<XRect>();
        float lineWidth = 1;
        XColor stroke = XColors.Black;

        public PdfCanvas(PdfPage page) { this.page = page; }

        public virtual PdfCanvas SetLineWidth(float lineWidth) { this.lineWidth = lineWidth; return this; }
        public virtual PdfCanvas SetStrokeColor(Color color) { stroke = color.X; return this; }

        public virtual PdfCanvas Rectangle(double x, double y, double width, double height)
        {
            path.Add(new XRect(x, page.Height - y - height, width, height));  // PDF space has its origin at the bottom left
            return this;
        }

        public virtual PdfCanvas Stroke()
        {
            var pen = new XPen(stroke, lineWidth);
            foreach (var r in path) page.Gfx.DrawRectangle(pen, r);
            path.Clear();
            return this;
        }
    }
}
