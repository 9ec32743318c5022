using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A segmented choice: Text lists the segments ("A|B|C"); a tap on one sets Index and raises SelectedChage.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinSegmentText : ContentView
    {
        public FinSegmentText()
        {
            InitializeComponent();
        }

        public event EventHandler SelectedChage;

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FinSegmentText), null,
            propertyChanged: (b, o, n) => ((FinSegmentText)b).Build((string)n));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public static readonly BindableProperty IndexProperty = BindableProperty.Create(nameof(Index), typeof(int), typeof(FinSegmentText), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((FinSegmentText)b).Mark());
        public int Index { get => (int)GetValue(IndexProperty); set => SetValue(IndexProperty, value); }

        public static readonly BindableProperty VariantProperty = BindableProperty.Create(nameof(Variant), typeof(string), typeof(FinSegmentText), "FrameGradient",
            propertyChanged: (b, o, n) => ((FinSegmentText)b).Mark());
        public string Variant { get => (string)GetValue(VariantProperty); set => SetValue(VariantProperty, value); }

        private void Build(string text)
        {
            segments.Children.Clear();
            foreach (var part in (text ?? "").Split('|'))
            {
                var label = new Label { Text = part, Margin = new Thickness(12, 6), HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Center };
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => { Index = segments.Children.IndexOf(label); SelectedChage?.Invoke(this, EventArgs.Empty); };
                label.GestureRecognizers.Add(tap);
                segments.Children.Add(label);
            }
            Mark();
        }

        private void Mark()
        {
            var primary = FinResources.Color("PrimaryColor", Color.FromHex("#24690C"));
            frame.BackgroundColor = Variant == "FrameTransparent" ? Color.Transparent : Color.White;
            for (int i = 0; i < segments.Children.Count; i++)
                segments.Children[i].BackgroundColor = i == Index ? primary : Color.Transparent;
        }
    }
}
