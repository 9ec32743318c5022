using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Components
{
    // A detail line of a review or receipt: a small caption over a bold value.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardDetailView : ContentView
    {
        public CardDetailView()
        {
            InitializeComponent();
        }

        static BindableProperty Create<T>(string name, T defaultValue, Action<CardDetailView, T> changed)
            => BindableProperty.Create(name, typeof(T), typeof(CardDetailView), defaultValue, propertyChanged: (b, o, n) => changed((CardDetailView)b, (T)n));

        public static readonly BindableProperty LabelSmallProperty = Create<string>(nameof(LabelSmall), null, (c, v) => c.smallLabel.Text = v);
        public static readonly BindableProperty LabelBoldProperty = Create<string>(nameof(LabelBold), null, (c, v) => c.boldLabel.Text = v);
        public static readonly BindableProperty LabelSmallColorProperty = Create(nameof(LabelSmallColor), Color.Default, (c, v) => c.smallLabel.TextColor = v);
        public static readonly BindableProperty LabelBoldColorProperty = Create(nameof(LabelBoldColor), Color.Default, (c, v) => c.boldLabel.TextColor = v);

        public string LabelSmall { get => (string)GetValue(LabelSmallProperty); set => SetValue(LabelSmallProperty, value); }
        public string LabelBold { get => (string)GetValue(LabelBoldProperty); set => SetValue(LabelBoldProperty, value); }
        public Color LabelSmallColor { get => (Color)GetValue(LabelSmallColorProperty); set => SetValue(LabelSmallColorProperty, value); }
        public Color LabelBoldColor { get => (Color)GetValue(LabelBoldColorProperty); set => SetValue(LabelBoldColorProperty, value); }
    }
}
