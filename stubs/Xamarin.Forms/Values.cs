// Stand-in for Xamarin.Forms (not served here): value types, enums and their parse helpers.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Xamarin.Forms
{
    public struct Color : IEquatable<Color>
    {
        readonly bool notDefault;
        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }
        public bool IsDefault => !notDefault;

        public Color(double r, double g, double b, double a)
        {
            R = Clamp(r); G = Clamp(g); B = Clamp(b); A = Clamp(a); notDefault = true;
        }
        public Color(double r, double g, double b) : this(r, g, b, 1) { }
        public Color(double value) : this(value, value, value, 1) { }
        static double Clamp(double v) => v < 0 ? 0 : v > 1 ? 1 : v;

        public static Color Default => default;
        public static Color FromRgba(double r, double g, double b, double a) => new Color(r, g, b, a);
        public static Color FromRgb(int r, int g, int b) => new Color(r / 255.0, g / 255.0, b / 255.0, 1);
        public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);

        // #rgb, #argb, #rrggbb, #aarrggbb; anything else gives Color.Default, as XF does.
        public static Color FromHex(string hex)
        {
            if (hex == null || hex.Length < 3) return Default;
            var h = hex[0] == '#' ? hex.Substring(1) : hex;
            if (!h.All(Uri.IsHexDigit)) return Default;
            int V(int i, int n) => int.Parse(n == 1 ? new string(h[i], 2) : h.Substring(i, 2), NumberStyles.HexNumber);
            switch (h.Length)
            {
                case 3: return FromRgba(V(0, 1), V(1, 1), V(2, 1), 255);
                case 4: return FromRgba(V(1, 1), V(2, 1), V(3, 1), V(0, 1));
                case 6: return FromRgba(V(0, 2), V(2, 2), V(4, 2), 255);
                case 8: return FromRgba(V(2, 2), V(4, 2), V(6, 2), V(0, 2));
                default: return Default;
            }
        }

        public string ToHex()
        {
            int B8(double v) => (int)Math.Round(v * 255);
            return $"#{B8(A):X2}{B8(R):X2}{B8(G):X2}{B8(B):X2}";
        }

        public bool Equals(Color o) => notDefault == o.notDefault && R == o.R && G == o.G && B == o.B && A == o.A;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => (R, G, B, A, notDefault).GetHashCode();
        public static bool operator ==(Color a, Color b) => a.Equals(b);
        public static bool operator !=(Color a, Color b) => !a.Equals(b);
        public override string ToString() => IsDefault ? "Default" : ToHex();

        public static readonly Color Transparent = FromRgba(255, 255, 255, 0);
        public static readonly Color White = FromRgb(255, 255, 255);
        public static readonly Color Black = FromRgb(0, 0, 0);
        public static readonly Color Gray = FromRgb(128, 128, 128);
        public static readonly Color LightGray = FromRgb(211, 211, 211);
        public static readonly Color WhiteSmoke = FromRgb(245, 245, 245);
        public static readonly Color Red = FromRgb(255, 0, 0);
        public static readonly Color IndianRed = FromRgb(205, 92, 92);
        public static readonly Color Green = FromRgb(0, 128, 0);
        public static readonly Color Blue = FromRgb(0, 0, 255);
        public static readonly Color Orange = FromRgb(255, 165, 0);

        // Named colors (fields above) and hex strings, for the XAML loader.
        public static Color Parse(string value)
        {
            value = value?.Trim();
            if (string.IsNullOrEmpty(value)) return Default;
            if (value.StartsWith("#")) return FromHex(value);
            var f = typeof(Color).GetField(value, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase);
            if (f != null && f.FieldType == typeof(Color)) return (Color)f.GetValue(null);
            if (string.Equals(value, "Default", StringComparison.OrdinalIgnoreCase)) return Default;
            throw new FormatException($"Cannot convert \"{value}\" into Xamarin.Forms.Color");
        }
    }

    public struct Thickness : IEquatable<Thickness>
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public double HorizontalThickness => Left + Right;
        public double VerticalThickness => Top + Bottom;

        public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize) { }
        public Thickness(double horizontalSize, double verticalSize) : this(horizontalSize, verticalSize, horizontalSize, verticalSize) { }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }

        public static implicit operator Thickness(double uniformSize) => new Thickness(uniformSize);

        // "l", "h,v" or "l,t,r,b", separated by commas or spaces.
        public static Thickness Parse(string value)
        {
            var p = (value ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, NumberStyles.Number, CultureInfo.InvariantCulture)).ToArray();
            switch (p.Length)
            {
                case 1: return new Thickness(p[0]);
                case 2: return new Thickness(p[0], p[1]);
                case 4: return new Thickness(p[0], p[1], p[2], p[3]);
                default: throw new FormatException($"Cannot convert \"{value}\" into Xamarin.Forms.Thickness");
            }
        }

        public bool Equals(Thickness o) => Left == o.Left && Top == o.Top && Right == o.Right && Bottom == o.Bottom;
        public override bool Equals(object obj) => obj is Thickness t && Equals(t);
        public override int GetHashCode() => (Left, Top, Right, Bottom).GetHashCode();
        public static bool operator ==(Thickness a, Thickness b) => a.Equals(b);
        public static bool operator !=(Thickness a, Thickness b) => !a.Equals(b);
        public override string ToString() => $"{Left},{Top},{Right},{Bottom}";
    }

    public struct CornerRadius : IEquatable<CornerRadius>
    {
        public double TopLeft { get; }
        public double TopRight { get; }
        public double BottomLeft { get; }
        public double BottomRight { get; }
        public CornerRadius(double uniformRadius) : this(uniformRadius, uniformRadius, uniformRadius, uniformRadius) { }
        public CornerRadius(double topLeft, double topRight, double bottomLeft, double bottomRight)
        { TopLeft = topLeft; TopRight = topRight; BottomLeft = bottomLeft; BottomRight = bottomRight; }
        public static implicit operator CornerRadius(double uniformRadius) => new CornerRadius(uniformRadius);

        public static CornerRadius Parse(string value)
        {
            var p = (value ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, NumberStyles.Number, CultureInfo.InvariantCulture)).ToArray();
            if (p.Length == 1) return new CornerRadius(p[0]);
            if (p.Length == 4) return new CornerRadius(p[0], p[1], p[2], p[3]);
            throw new FormatException($"Cannot convert \"{value}\" into Xamarin.Forms.CornerRadius");
        }

        public bool Equals(CornerRadius o) => TopLeft == o.TopLeft && TopRight == o.TopRight && BottomLeft == o.BottomLeft && BottomRight == o.BottomRight;
        public override bool Equals(object obj) => obj is CornerRadius c && Equals(c);
        public override int GetHashCode() => (TopLeft, TopRight, BottomLeft, BottomRight).GetHashCode();
    }

    public struct Size
    {
        public Size(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
        public override string ToString() => $"{{Width={Width} Height={Height}}}";
    }

    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct Rectangle : IEquatable<Rectangle>
    {
        public Rectangle(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public Rectangle(Point loc, Size sz) : this(loc.X, loc.Y, sz.Width, sz.Height) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        // "x,y,w,h"; "AutoSize" stands for AbsoluteLayout.AutoSize.
        public static Rectangle Parse(string value)
        {
            var p = (value ?? "").Split(',').Select(s => s.Trim()).ToArray();
            double D(string s) => s.Equals("AutoSize", StringComparison.OrdinalIgnoreCase) ? AbsoluteLayout.AutoSize : double.Parse(s, NumberStyles.Number, CultureInfo.InvariantCulture);
            if (p.Length == 4) return new Rectangle(D(p[0]), D(p[1]), D(p[2]), D(p[3]));
            if (p.Length == 2) return new Rectangle(D(p[0]), D(p[1]), AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize);
            throw new FormatException($"Cannot convert \"{value}\" into Xamarin.Forms.Rectangle");
        }

        public bool Equals(Rectangle o) => X == o.X && Y == o.Y && Width == o.Width && Height == o.Height;
        public override bool Equals(object obj) => obj is Rectangle r && Equals(r);
        public override int GetHashCode() => (X, Y, Width, Height).GetHashCode();
        public override string ToString() => $"{{X={X} Y={Y} Width={Width} Height={Height}}}";
    }

    public enum LayoutAlignment { Start, Center, End, Fill }

    public struct LayoutOptions
    {
        public LayoutOptions(LayoutAlignment alignment, bool expands) { Alignment = alignment; Expands = expands; }
        public LayoutAlignment Alignment { get; set; }
        public bool Expands { get; set; }

        public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);

        public static LayoutOptions Parse(string value)
        {
            var v = (value ?? "").Trim();
            if (v.StartsWith("LayoutOptions.")) v = v.Substring(14);
            var f = typeof(LayoutOptions).GetField(v, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase);
            if (f == null) throw new FormatException($"Cannot convert \"{value}\" into Xamarin.Forms.LayoutOptions");
            return (LayoutOptions)f.GetValue(null);
        }

        public override string ToString() => Alignment + (Expands ? "AndExpand" : "");
    }

    public enum GridUnitType { Absolute, Star, Auto }

    public struct GridLength
    {
        public GridLength(double value) : this(value, GridUnitType.Absolute) { }
        public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }
        public double Value { get; }
        public GridUnitType GridUnitType { get; }
        public bool IsAbsolute => GridUnitType == GridUnitType.Absolute;
        public bool IsStar => GridUnitType == GridUnitType.Star;
        public bool IsAuto => GridUnitType == GridUnitType.Auto;
        public static GridLength Star => new GridLength(1, GridUnitType.Star);
        public static GridLength Auto => new GridLength(1, GridUnitType.Auto);
        public static implicit operator GridLength(double absoluteValue) => new GridLength(absoluteValue);

        // "auto", "*", "0.5*", "70".
        public static GridLength Parse(string value)
        {
            var v = (value ?? "").Trim();
            if (v.Equals("auto", StringComparison.OrdinalIgnoreCase)) return Auto;
            if (v.EndsWith("*"))
            {
                var n = v.Substring(0, v.Length - 1).Trim();
                return new GridLength(n.Length == 0 ? 1 : double.Parse(n, NumberStyles.Number, CultureInfo.InvariantCulture), GridUnitType.Star);
            }
            return new GridLength(double.Parse(v, NumberStyles.Number, CultureInfo.InvariantCulture));
        }

        public override string ToString() => GridUnitType == GridUnitType.Star ? Value + "*" : GridUnitType == GridUnitType.Auto ? "Auto" : Value.ToString(CultureInfo.InvariantCulture);
    }

    public enum NamedSize { Default, Micro, Small, Medium, Large, Body, Header, Title, Subtitle, Caption }

    [Flags] public enum FontAttributes { None = 0, Bold = 1, Italic = 2 }
    [Flags] public enum TextDecorations { None = 0, Underline = 1, Strikethrough = 2 }
    public enum TextAlignment { Start, Center, End }
    public enum StackOrientation { Vertical, Horizontal }
    public enum ScrollOrientation { Vertical, Horizontal, Both, Neither }
    public enum ScrollBarVisibility { Default, Always, Never }
    public enum Aspect { AspectFit, AspectFill, Fill }
    public enum FlowDirection { MatchParent, LeftToRight, RightToLeft }
    public enum ReturnType { Default, Done, Go, Next, Search, Send }
    public enum SeparatorVisibility { Default, None }
    [Flags] public enum ListViewCachingStrategy { RetainElement = 0, RecycleElement = 1, RecycleElementAndDataTemplate = 3 }
    public enum IndicatorShape { Circle, Square }
    [Flags] public enum SwipeDirection { Right = 1, Left = 2, Up = 4, Down = 8 }
    public enum FlyoutBehavior { Disabled, Flyout, Locked }
    [Flags] public enum AbsoluteLayoutFlags { None = 0, XProportional = 1, YProportional = 2, WidthProportional = 4, HeightProportional = 8, PositionProportional = 3, SizeProportional = 12, All = ~0 }
    public enum DependencyFetchTarget { GlobalInstance, NewInstance }

    // "14", "Bold, 14", "Micro" ... as Label.Font takes it.
    public struct Font
    {
        public string FontFamily { get; private set; }
        public double FontSize { get; private set; }
        public FontAttributes FontAttributes { get; private set; }

        public static Font Parse(string value)
        {
            double size = 0; var attrs = FontAttributes.None; string family = null;
            foreach (var part in (value ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (double.TryParse(part, NumberStyles.Number, CultureInfo.InvariantCulture, out var d)) size = d;
                else if (Enum.TryParse<NamedSize>(part, true, out var ns)) size = Device.GetNamedSize(ns, typeof(Label));
                else if (Enum.TryParse<FontAttributes>(part, true, out var fa)) attrs |= fa;
                else family = part;
            }
            return new Font { FontFamily = family, FontSize = size, FontAttributes = attrs };
        }
    }

    public class Keyboard
    {
        readonly string name;
        Keyboard(string name) { this.name = name; }
        public static Keyboard Default { get; } = new Keyboard("Default");
        public static Keyboard Text { get; } = new Keyboard("Text");
        public static Keyboard Numeric { get; } = new Keyboard("Numeric");

        public static Keyboard Parse(string value)
        {
            var v = (value ?? "").Trim();
            if (v.StartsWith("Keyboard.")) v = v.Substring(9);
            var p = typeof(Keyboard).GetProperty(v, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase);
            if (p == null) throw new FormatException($"Cannot convert \"{value}\" into Xamarin.Forms.Keyboard");
            return (Keyboard)p.GetValue(null);
        }

        public override string ToString() => name;
    }

    public class Easing
    {
        readonly Func<double, double> f;
        public Easing(Func<double, double> easingFunc) { f = easingFunc ?? throw new ArgumentNullException(nameof(easingFunc)); }
        public double Ease(double v) => f(v);
        public static readonly Easing CubicIn = new Easing(x => x * x * x);
        public static readonly Easing CubicInOut = new Easing(x => x < 0.5 ? Math.Pow(x * 2, 3) / 2 : (Math.Pow((x - 1) * 2, 3) + 2) / 2);
    }

    public abstract class ImageSource : Element
    {
        public static ImageSource FromFile(string file) => new FileImageSource { File = file };
        public static ImageSource FromUri(Uri uri) => new UriImageSource { Uri = uri };
        public static ImageSource FromStream(Func<Stream> stream) => new StreamImageSource { Stream = stream };
        public static implicit operator ImageSource(string source)
            => source == null ? null : Uri.TryCreate(source, UriKind.Absolute, out var u) && (u.Scheme == "http" || u.Scheme == "https") ? FromUri(u) : FromFile(source);
        public virtual bool IsEmpty => false;
    }

    public sealed class FileImageSource : ImageSource
    {
        public string File { get; set; }
        public override bool IsEmpty => string.IsNullOrEmpty(File);
        public static implicit operator FileImageSource(string file) => new FileImageSource { File = file };
        public override string ToString() => File;
    }

    public sealed class UriImageSource : ImageSource
    {
        public Uri Uri { get; set; }
        public override string ToString() => Uri?.ToString();
    }

    public sealed class StreamImageSource : ImageSource
    {
        public Func<Stream> Stream { get; set; }
        public override string ToString() => "(stream)";
    }
}
