using Xamarin.Forms;

namespace PrineRo.Components
{
    // An IconNTextFrame without a tile, on a coloured background: its text takes FinIconTextColor.
    public class IconAndText : IconNTextFrame
    {
        public static readonly BindableProperty FinIconTextColorProperty = BindableProperty.Create(nameof(FinIconTextColor), typeof(Color), typeof(IconAndText), Color.Default,
            propertyChanged: (b, o, n) => ((IconAndText)b).TextLabel.TextColor = (Color)n);
        public Color FinIconTextColor { get => (Color)GetValue(FinIconTextColorProperty); set => SetValue(FinIconTextColorProperty, value); }

        public IconAndText()
        {
            Tile.BackgroundColor = Color.Transparent;
        }
    }
}
