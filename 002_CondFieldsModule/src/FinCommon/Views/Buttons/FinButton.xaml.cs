using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // The app's button: a tap runs Command and raises Clicked. Variant (Primary, Secondary, Transparent) picks the
    // app's "<Variant>Button" style, else its colours.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinButton : ContentView
    {
        public FinButton()
        {
            InitializeComponent();
            ApplyVariant("Primary");
        }

        public event EventHandler Clicked;

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FinButton), null,
            propertyChanged: (b, o, n) => ((FinButton)b).finButton.Text = (string)n);
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(FinButton), null,
            propertyChanged: (b, o, n) => ((FinButton)b).finButton.Command = (ICommand)n);
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(FinButton), 15.0,
            propertyChanged: (b, o, n) => ((FinButton)b).finButton.FontSize = (double)n);
        public double TextSize { get => (double)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }

        public static readonly BindableProperty VariantProperty = BindableProperty.Create(nameof(Variant), typeof(string), typeof(FinButton), "Primary",
            propertyChanged: (b, o, n) => ((FinButton)b).ApplyVariant((string)n));
        public string Variant { get => (string)GetValue(VariantProperty); set => SetValue(VariantProperty, value); }

        private void ApplyVariant(string variant)
        {
            foreach (var p in new[] { BackgroundColorProperty, Button.TextColorProperty, Button.BorderColorProperty }) finButton.ClearValue(p);
            if (FinResources.Find(variant + "Button") is Style style && style.TargetType.IsInstanceOfType(finButton)) { finButton.Style = style; return; }
            var primary = FinResources.Color("PrimaryColor", Color.FromHex("#24690C"));
            finButton.BackgroundColor = variant == "Secondary" ? Color.White : variant == "Transparent" ? Color.Transparent : primary;
            finButton.TextColor = variant == "Secondary" || variant == "Transparent" ? primary : Color.White;
            finButton.BorderColor = variant == "Secondary" ? primary : Color.Transparent;
        }

        private void FinButton_Clicked(object sender, EventArgs e)
        {
            Clicked?.Invoke(this, e);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == IsEnabledProperty.PropertyName && finButton != null) finButton.IsEnabled = IsEnabled;
        }
    }
}
