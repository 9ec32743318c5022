using System;
using Xamarin.Forms;

namespace PrineRo.Components
{
    // What the text fields share (FinTextField, FinNumField, FinDateTextField and their kin): a label over a framed
    // entry, an error line, and bindable properties that reach the inner views. A field's XAML (rooted in this class)
    // names its views and its constructor hands them to Attach. IsMandatory is only kept: the pages validate.
    public abstract class FinEntryField : ContentView
    {
        static readonly Color BorderColor = Color.FromHex("#C6C4CA"), ErrorColor = Color.FromHex("#FF6262");
        Entry entry;
        Label label, error;
        View down;

        public Entry Entry => entry;

        protected void Attach(Entry entry, Label label, Label error, View down = null)
        {
            this.entry = entry; this.label = label; this.error = error; this.down = down;
            entry.TextChanged += (s, e) => { EntryText = e.NewTextValue; TextChanged?.Invoke(s, e); }; // the sender is the entry (callers set its Text)
            entry.Focused += (s, e) => Focused?.Invoke(this, e);
            entry.Unfocused += (s, e) => { UnFocused?.Invoke(this, e); Unfocused?.Invoke(this, e); };
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public new event EventHandler<FocusEventArgs> Focused;
        public new event EventHandler<FocusEventArgs> Unfocused;
        public event EventHandler<FocusEventArgs> UnFocused;

        static BindableProperty Create<T>(string name, T defaultValue, Action<FinEntryField, T> changed, BindingMode mode = BindingMode.OneWay)
            => BindableProperty.Create(name, typeof(T), typeof(FinEntryField), defaultValue, mode,
                propertyChanged: (b, o, n) => { var f = (FinEntryField)b; if (f.entry != null) changed(f, (T)n); });

        public static readonly BindableProperty TextProperty = Create<string>(nameof(Text), null, (f, v) => { f.label.Text = v; f.label.IsVisible = !string.IsNullOrEmpty(v); });
        public static readonly BindableProperty EntryTextProperty = Create<string>(nameof(EntryText), null, (f, v) => f.entry.Text = v, BindingMode.TwoWay);
        public static readonly BindableProperty ErrorTextProperty = Create<string>(nameof(ErrorText), null, (f, v) => { f.error.Text = v; f.ShowError(f.IsError); });
        public static readonly BindableProperty IsErrorProperty = Create(nameof(IsError), false, (f, v) => f.ShowError(v));
        public static readonly BindableProperty LabelBackgroundProperty = Create(nameof(LabelBackground), Color.Default, (f, v) => f.label.BackgroundColor = v);
        public static readonly BindableProperty FrameBackgroundProperty = Create(nameof(FrameBackground), Color.Default, (f, v) => { if (f.Frame != null) f.Frame.BackgroundColor = v; });
        public static readonly BindableProperty FontColorProperty = Create(nameof(FontColor), Color.Default, (f, v) => f.label.TextColor = v);
        public static readonly BindableProperty FontEntryColorProperty = Create(nameof(FontEntryColor), Color.Default, (f, v) => f.entry.TextColor = v);
        public static readonly BindableProperty MaxLengthProperty = Create(nameof(MaxLength), int.MaxValue, (f, v) => f.entry.MaxLength = v);
        public static readonly BindableProperty ReturnTypeProperty = Create(nameof(ReturnType), ReturnType.Default, (f, v) => f.entry.ReturnType = v);
        public static readonly BindableProperty KeyboardProperty = Create(nameof(Keyboard), Keyboard.Default, (f, v) => f.entry.Keyboard = v);
        public static readonly BindableProperty IsPasswordProperty = Create(nameof(IsPassword), false, (f, v) => f.entry.IsPassword = v);
        public static readonly BindableProperty LabelWidthProperty = Create(nameof(LabelWidth), default(Rectangle), (f, v) => AbsoluteLayout.SetLayoutBounds(f.label, v));
        public static readonly BindableProperty DownButtonProperty = Create<string>(nameof(DownButton), "Hide", (f, v) => { if (f.down != null) f.down.IsVisible = v == "Visible"; });
        public static readonly BindableProperty IsMandatoryProperty = Create(nameof(IsMandatory), false, (f, v) => { });
        public static readonly BindableProperty StringKeyboardProperty = Create<string>(nameof(StringKeyboard), null,
            (f, v) => f.Keyboard = string.Equals(v, "NUMERIC", StringComparison.OrdinalIgnoreCase) ? Keyboard.Numeric : Keyboard.Text);
        public static readonly BindableProperty DisableProperty = Create(nameof(Disable), false, (f, v) => f.entry.IsEnabled = f.IsEnabled && !v);
        public static readonly BindableProperty TransXProperty = Create(nameof(TransX), 0.0, (f, v) => { if (f.Content != null) f.Content.TranslationX = v; });

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string EntryText { get => (string)GetValue(EntryTextProperty); set => SetValue(EntryTextProperty, value); }
        public string ErrorText { get => (string)GetValue(ErrorTextProperty); set => SetValue(ErrorTextProperty, value); }
        public bool IsError { get => (bool)GetValue(IsErrorProperty); set => SetValue(IsErrorProperty, value); }
        public bool HasError { get => IsError; set => IsError = value; }
        public bool Visibility { get => IsVisible; set => IsVisible = value; }
        public Color LabelBackground { get => (Color)GetValue(LabelBackgroundProperty); set => SetValue(LabelBackgroundProperty, value); }
        public Color FrameBackground { get => (Color)GetValue(FrameBackgroundProperty); set => SetValue(FrameBackgroundProperty, value); }
        public Color FontColor { get => (Color)GetValue(FontColorProperty); set => SetValue(FontColorProperty, value); }
        public Color FontEntryColor { get => (Color)GetValue(FontEntryColorProperty); set => SetValue(FontEntryColorProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public bool IsPassword { get => (bool)GetValue(IsPasswordProperty); set => SetValue(IsPasswordProperty, value); }
        public Rectangle LabelWidth { get => (Rectangle)GetValue(LabelWidthProperty); set => SetValue(LabelWidthProperty, value); }
        public string DownButton { get => (string)GetValue(DownButtonProperty); set => SetValue(DownButtonProperty, value); }
        public bool IsMandatory { get => (bool)GetValue(IsMandatoryProperty); set => SetValue(IsMandatoryProperty, value); }
        public string StringKeyboard { get => (string)GetValue(StringKeyboardProperty); set => SetValue(StringKeyboardProperty, value); }
        public bool Disable { get => (bool)GetValue(DisableProperty); set => SetValue(DisableProperty, value); }
        public double TransX { get => (double)GetValue(TransXProperty); set => SetValue(TransXProperty, value); }

        Frame Frame => entry?.Parent as Frame ?? entry?.Parent?.Parent as Frame;

        void ShowError(bool on)
        {
            error.IsVisible = on && !string.IsNullOrEmpty(error.Text);
            if (Frame != null) Frame.BorderColor = on ? ErrorColor : BorderColor;
        }

        // A disabled field disables its entry.
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == IsEnabledProperty.PropertyName && entry != null) entry.IsEnabled = IsEnabled && !Disable;
        }
    }
}
