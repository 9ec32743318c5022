using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // The app's text: a label whose FontStyle names a text style of the app's resources ("h5", "BodySmall" ...).
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinTypography : ContentView
    {
        public FinTypography()
        {
            InitializeComponent();
        }

        TapGestureRecognizer tap;
        EventHandler tapped;

        // The text takes taps only when someone listens to them.
        public event EventHandler Tapped
        {
            add
            {
                tapped += value;
                if (tap != null) return;
                tap = new TapGestureRecognizer();
                tap.Tapped += TapGestureRecognizer_Tapped;
                finLabel.GestureRecognizers.Add(tap);
            }
            remove { tapped -= value; }
        }

        static BindableProperty Create<T>(string name, T defaultValue, Action<Label, T> changed)
            => BindableProperty.Create(name, typeof(T), typeof(FinTypography), defaultValue, propertyChanged: (b, o, n) => changed(((FinTypography)b).finLabel, (T)n));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FinTypography), null,
            propertyChanged: (b, o, n) => ((FinTypography)b).ShowText());
        public static readonly BindableProperty FinText2Property = BindableProperty.Create(nameof(FinText2), typeof(string), typeof(FinTypography), null,
            propertyChanged: (b, o, n) => ((FinTypography)b).ShowText());
        public static readonly BindableProperty FontStyleProperty = Create<string>(nameof(FontStyle), null, (l, v) => FinResources.ApplyStyle(l, v));
        public static readonly BindableProperty TextColorProperty = Create(nameof(TextColor), Color.Default, (l, v) => l.TextColor = v);
        public static readonly BindableProperty FontColorProperty = Create(nameof(FontColor), Color.Default, (l, v) => l.TextColor = v);
        public static readonly BindableProperty TextSizeProperty = Create(nameof(TextSize), -1.0, (l, v) => l.FontSize = v);
        public static readonly BindableProperty FontFamilyProperty = Create<string>(nameof(FontFamily), null, (l, v) => l.FontFamily = v);
        public static readonly BindableProperty TextAlignmentProperty = Create(nameof(TextAlignment), TextAlignment.Start, (l, v) => l.HorizontalTextAlignment = v);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string FinText2 { get => (string)GetValue(FinText2Property); set => SetValue(FinText2Property, value); }
        public string FontStyle { get => (string)GetValue(FontStyleProperty); set => SetValue(FontStyleProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color FontColor { get => (Color)GetValue(FontColorProperty); set => SetValue(FontColorProperty, value); }
        public double TextSize { get => (double)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public TextAlignment TextAlignment { get => (TextAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }

        private void ShowText() => finLabel.Text = Text + FinText2;

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            tapped?.Invoke(this, e);
        }
    }
}
