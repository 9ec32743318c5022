using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A text link: a tap runs Command and raises TertiaryButtonTap.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinTertiaryButton : ContentView
    {
        public FinTertiaryButton()
        {
            InitializeComponent();
            finLabel.TextColor = FinResources.Color("PrimaryColor", Color.FromHex("#24690C"));
        }

        public event EventHandler TertiaryButtonTap;

        static BindableProperty Create<T>(string name, T defaultValue, Action<Label, T> changed)
            => BindableProperty.Create(name, typeof(T), typeof(FinTertiaryButton), defaultValue, propertyChanged: (b, o, n) => changed(((FinTertiaryButton)b).finLabel, (T)n));

        public static readonly BindableProperty TextProperty = Create<string>(nameof(Text), null, (l, v) => l.Text = v);
        public static readonly BindableProperty TextSizeProperty = Create(nameof(TextSize), 14.0, (l, v) => l.FontSize = v);
        public static readonly BindableProperty FontSizeProperty = Create(nameof(FontSize), 14.0, (l, v) => l.FontSize = v);
        public static readonly BindableProperty FontAttriProperty = Create(nameof(FontAttri), FontAttributes.None, (l, v) => l.FontAttributes = v);
        public static readonly BindableProperty FontColorProperty = Create(nameof(FontColor), Color.Default, (l, v) => l.TextColor = v);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(FinTertiaryButton), null);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public double TextSize { get => (double)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttri { get => (FontAttributes)GetValue(FontAttriProperty); set => SetValue(FontAttriProperty, value); }
        public Color FontColor { get => (Color)GetValue(FontColorProperty); set => SetValue(FontColorProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (!IsEnabled) return;
            if (Command != null && Command.CanExecute(null)) Command.Execute(null);
            TertiaryButtonTap?.Invoke(this, e);
        }
    }
}
