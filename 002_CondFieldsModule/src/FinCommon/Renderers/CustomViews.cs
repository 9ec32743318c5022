using System;
using Xamarin.Forms;

namespace PrineRo.Components
{
    // A frame with a dashed border on Android (CustomFrameRenderer).
    public class CustomFrame : Frame
    {
    }

    // Justified text on Android (CustomJustifiedLabelRenderer); the one CustomJustifiedLabel, in PrineRo.Components.
    public class CustomJustifiedLabel : Label
    {
        public static readonly BindableProperty JustifyTextProperty = BindableProperty.Create(nameof(JustifyText), typeof(bool), typeof(CustomJustifiedLabel), false);
        public bool JustifyText { get => (bool)GetValue(JustifyTextProperty); set => SetValue(JustifyTextProperty, value); }
    }

    // A button drawn as a switch on Android (MySwitchRenderer), which reports the user's toggles.
    public class FinSwitch : Button
    {
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(nameof(Checked), typeof(bool), typeof(FinSwitch), false, BindingMode.TwoWay);
        public bool Checked { get => (bool)GetValue(CheckedProperty); set => SetValue(CheckedProperty, value); }
        public bool IsToggle { get; set; }
        public event EventHandler Toggled;

        public void OnToggled(bool value)
        {
            Checked = value;
            Toggled?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace OblaVo.Components
{
    // A navigation page whose bar the Android renderer paints (Navigation1PageRender).
    public class Navigation1Page : NavigationPage
    {
        public Navigation1Page() { }
        public Navigation1Page(Page root) : base(root) { }
    }
}

namespace FinKeyboard.Components
{
    // The page of the in-app keyboard (FinKeyboardRenderer).
    public class KeyboardView : ContentPage
    {
    }
}
