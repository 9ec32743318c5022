using System;
using Xamarin.Forms;

namespace PrineRo.Components
{
    // Entry subclasses that the Android renderers target; the renderer reports a backspace on an empty field.
    public class CustomEntry : Entry
    {
        public event EventHandler BackspacePressed;
        public void OnBackspacePressed() => BackspacePressed?.Invoke(this, EventArgs.Empty);
    }

    public class CustomNumEntry : Entry
    {
        public event EventHandler BackspacePressed;
        public void OnBackspacePressed() => BackspacePressed?.Invoke(this, EventArgs.Empty);
    }

    public class MpinEntry : Entry
    {
        public event EventHandler BackspacePressed;
        public ReturnType ReturnKeyType { get => ReturnType; set => ReturnType = value; }
        public void OnBackspacePressed() => BackspacePressed?.Invoke(this, EventArgs.Empty);
    }
}
