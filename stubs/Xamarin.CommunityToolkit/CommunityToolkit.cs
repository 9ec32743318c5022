// Stand-in for Xamarin.CommunityToolkit (not served here): ShadowEffect's attached properties, TabTappedEventArgs, XCT.Init.
using System;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    // A view's shadow, kept as two attached properties (a headless screen draws no shadow).
    public static class ShadowEffect
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.CreateAttached("Color", typeof(Color), typeof(ShadowEffect), Color.Default);

        public static readonly BindableProperty RadiusProperty =
            BindableProperty.CreateAttached("Radius", typeof(double), typeof(ShadowEffect), -1.0);

        public static Color GetColor(BindableObject bindable) => (Color)bindable.GetValue(ColorProperty);
        public static void SetColor(BindableObject bindable, Color value) => bindable.SetValue(ColorProperty, value);
        public static double GetRadius(BindableObject bindable) => (double)bindable.GetValue(RadiusProperty);
        public static void SetRadius(BindableObject bindable, double value) => bindable.SetValue(RadiusProperty, value);
    }
}

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class TabTappedEventArgs : EventArgs { }
}

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        // As in the real package, Init only makes sure the assembly is loaded.
        public static void Init() { }
    }
}

// The app imports these namespaces without using anything from them.
namespace Xamarin.CommunityToolkit.Extensions { public static class ImageResourceExtension { } }
namespace Xamarin.CommunityToolkit.ObjectModel { public static class ObservableObject { } }
