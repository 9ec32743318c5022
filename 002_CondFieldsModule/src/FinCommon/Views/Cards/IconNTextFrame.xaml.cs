using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A menu tile: an icon over its text; a tap runs Command.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IconNTextFrame : ContentView
    {
        public IconNTextFrame()
        {
            InitializeComponent();
        }

        protected Frame Tile => frame;
        protected Label TextLabel => iconText;

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(IconNTextFrame), null);
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public static readonly BindableProperty FinIconTextProperty = BindableProperty.Create(nameof(FinIconText), typeof(string), typeof(IconNTextFrame), null,
            propertyChanged: (b, o, n) => ((IconNTextFrame)b).iconText.Text = (string)n);
        public string FinIconText { get => (string)GetValue(FinIconTextProperty); set => SetValue(FinIconTextProperty, value); }

        public static readonly BindableProperty FontStyleProperty = BindableProperty.Create(nameof(FontStyle), typeof(string), typeof(IconNTextFrame), null,
            propertyChanged: (b, o, n) => FinResources.ApplyStyle(((IconNTextFrame)b).iconText, (string)n));
        public string FontStyle { get => (string)GetValue(FontStyleProperty); set => SetValue(FontStyleProperty, value); }

        public static readonly BindableProperty HeightImageProperty = BindableProperty.Create(nameof(HeightImage), typeof(double), typeof(IconNTextFrame), 40.0,
            propertyChanged: (b, o, n) => ((IconNTextFrame)b).icon.HeightRequest = (double)n);
        public double HeightImage { get => (double)GetValue(HeightImageProperty); set => SetValue(HeightImageProperty, value); }

        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(IconNTextFrame), null,
            propertyChanged: (b, o, n) => ((IconNTextFrame)b).icon.Source = (ImageSource)n);
        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (IsEnabled && Command != null && Command.CanExecute(null)) Command.Execute(null);
        }
    }
}
