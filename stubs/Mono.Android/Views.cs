// Stand-in for Mono.Android (not served here): Android.Views, Android.Widget, Android.Graphics, Android.Text (views keep their state; nothing draws).
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.AccessibilityServices { internal static class Marker { } }
namespace Android.Bluetooth { internal static class Marker { } }

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;
        public int ToArgb() => argb;
        public static implicit operator int(Color color) => color.argb;
        public static Color Rgb(int red, int green, int blue) => new Color(unchecked((int)0xFF000000) | (red & 255) << 16 | (green & 255) << 8 | (blue & 255));
        /// <summary>#RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            var hex = colorString?.StartsWith("#") == true ? colorString.Substring(1) : null;
            if ((hex?.Length != 6 && hex?.Length != 8) || !uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var v))
                throw new Java.Lang.IllegalArgumentException("Unknown color");
            return new Color(unchecked((int)(hex.Length == 6 ? 0xFF000000 | v : v)));
        }
        public static Color Transparent => new Color(0x00FFFFFF);
        public static Color Gray => new Color(unchecked((int)0xFF808080));
        public static Color Green => new Color(unchecked((int)0xFF008000));
        public override string ToString() => "#" + ((uint)argb).ToString("X8");
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        readonly int[] pixels;
        Bitmap(int width, int height) { Width = width; Height = height; pixels = new int[width * height]; }
        public int Width { get; }
        public int Height { get; }
        public int GetPixel(int x, int y) => pixels[y * Width + x];
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object { }
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; }
    }
    public class GradientDrawable : Drawable
    {
        public int Color { get; private set; }
        public float[] CornerRadii { get; private set; }
        public int StrokeWidth { get; private set; }
        public Color StrokeColor { get; private set; }
        public float DashWidth { get; private set; }
        public float DashGap { get; private set; }
        public void SetColor(int argb) => Color = argb;
        public void SetCornerRadii(float[] radii) => CornerRadii = radii;
        public void SetStroke(int width, Color color) => SetStroke(width, color, 0, 0);
        public void SetStroke(int width, Color color, float dashWidth, float dashGap) { StrokeWidth = width; StrokeColor = color; DashWidth = dashWidth; DashGap = dashGap; }
    }
}

namespace Android.Text
{
    [Flags] public enum InputTypes { ClassText = 1, ClassNumber = 2, TextVariationVisiblePassword = 0x90 }
    public enum JustificationMode { None = 0, InterWord = 1 }
}
namespace Android.Text.Style { public class TtsSpan : Java.Lang.Object { } }

namespace Android.Views.InputMethods
{
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7 }
}
namespace Android.InputMethodServices
{
    public class Keyboard : Java.Lang.Object { }
    public class KeyboardView : Android.Views.View { public KeyboardView(Context context) : base(context) { } }
}

namespace Android.Views
{
    public enum KeyEventActions { Down = 0, Up = 1 }
    public enum Keycode { Del = 67 }
    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }
    [Flags] public enum GravityFlags { CenterVertical = 0x10, FillHorizontal = 0x7 }
    public enum TextAlignment { Inherit = 0, Gravity = 1, ViewStart = 5 }
    [Flags] public enum WindowManagerFlags { Secure = 0x2000, TranslucentStatus = 0x4000000, DrawsSystemBarBackgrounds = unchecked((int)0x80000000) }

    public class ContextThemeWrapper : ContextWrapper { }

    public class Window : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; private set; }
        public Color StatusBarColor { get; private set; }
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
        public void SetStatusBarColor(Color color) => StatusBarColor = color;
    }

    public interface IMenu : Android.Runtime.IJavaObject { }
    public interface IMenuItem : Android.Runtime.IJavaObject { }
    public abstract class ActionMode : Java.Lang.Object
    {
        public interface ICallback : Android.Runtime.IJavaObject
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);
            bool OnCreateActionMode(ActionMode mode, IMenu menu);
            void OnDestroyActionMode(ActionMode mode);
            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public Context Context { get; }
        public Drawable Background { get; private set; }
        public bool LongClickable { get; set; }
        public TextAlignment TextAlignment { get; set; } = TextAlignment.Gravity;
        public void SetBackground(Drawable background) => Background = background;
        [Obsolete] public void SetBackgroundDrawable(Drawable background) => Background = background;
        public virtual bool DispatchKeyEvent(KeyEvent e) => false;
        protected virtual void OnDetachedFromWindow() { }
    }
    public class ViewGroup : View { public ViewGroup(Context context) : base(context) { } }
}

namespace Android.Widget
{
    using Android.Views;
    using Android.Views.InputMethods;

    public enum ToastLength { Short = 0, Long = 1 }
    /// <summary>A short message the device shows; Show() adds it to StandInDevice.Toasts.</summary>
    public class Toast : Java.Lang.Object
    {
        Toast(string text, ToastLength duration) { Text = text; Duration = duration; }
        public string Text { get; }
        public ToastLength Duration { get; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);
        public void Show() { lock (Android.App.StandInDevice.Toasts) Android.App.StandInDevice.Toasts.Add(this); }
    }

    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }

    public class TextView : View
    {
        int mCursorDrawableRes; // the field Java code reaches through JNI
        public TextView(Context context) : base(context) { }
        public string Text { get; set; } = "";
        public GravityFlags Gravity { get; set; }
        public Android.Text.JustificationMode JustificationMode { get; set; }
        public Android.Text.InputTypes InputType { get; private set; } = Android.Text.InputTypes.ClassText;
        public ImeAction ImeOptions { get; set; }
        public string ImeActionLabel { get; private set; }
        public bool TextIsSelectable { get; private set; }
        public int TextCursorDrawable => mCursorDrawableRes;
        public Android.Content.Res.ColorStateList HintTextColors { get; private set; }
        public int HighlightColor { get; private set; }
        public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }
        public void SetTextIsSelectable(bool selectable) { TextIsSelectable = selectable; LongClickable = selectable; }
        public void SetRawInputType(Android.Text.InputTypes type) => InputType = type;
        public void SetHintTextColor(Android.Content.Res.ColorStateList colors) => HintTextColors = colors;
        public void SetTextCursorDrawable(int drawable) => mCursorDrawableRes = drawable;
        public void SetImeActionLabel(string label, ImeAction actionId) { ImeActionLabel = label; ImeOptions = actionId; }
        public void SetHighlightColor(Color color) => HighlightColor = color;
    }
    public class EditText : TextView { public EditText(Context context) : base(context) { LongClickable = true; } }
    public class Button : TextView { public Button(Context context) : base(context) { } }
    public class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context) : base(context) { }
        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
    }
}
