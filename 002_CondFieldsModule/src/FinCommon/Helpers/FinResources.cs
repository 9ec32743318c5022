using Xamarin.Forms;

namespace PrineRo.Components
{
    // Looks a key up in the app's resources (App.xaml); null when there is no app or no such key.
    static class FinResources
    {
        public static object Find(string key)
        {
            object value = null;
            if (!string.IsNullOrEmpty(key) && Application.Current != null) Application.Current.Resources.TryGetValue(key, out value);
            return value;
        }

        public static Color Color(string key, Color fallback) => Find(key) is Color c ? c : fallback;

        // Applies the Style that the key names, if it suits the view.
        public static void ApplyStyle(VisualElement view, string key)
        {
            if (Find(key) is Style s && s.TargetType.IsInstanceOfType(view)) view.Style = s;
        }
    }
}
