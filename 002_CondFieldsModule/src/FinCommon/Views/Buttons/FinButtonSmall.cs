using Xamarin.Forms;

namespace PrineRo.Components
{
    // A small FinButton whose text goes by FinText.
    public class FinButtonSmall : FinButton
    {
        public static readonly BindableProperty FinTextProperty = BindableProperty.Create(nameof(FinText), typeof(string), typeof(FinButtonSmall), null,
            propertyChanged: (b, o, n) => ((FinButtonSmall)b).Text = (string)n);
        public string FinText { get => (string)GetValue(FinTextProperty); set => SetValue(FinTextProperty, value); }

        public FinButtonSmall()
        {
            TextSize = 12;
        }
    }
}
