/*
 * Once the native control exists, replaces the picker's background with an empty drawable that has
 * a zero-width transparent stroke, hiding the default native background.
 */
using Android.Graphics.Drawables;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace PrineRo.Droid.CustomRenderer
{
    [Obsolete]
    internal class CustomPickerRenderer : Xamarin.Forms.Platform.Android.AppCompat.PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                var back = new GradientDrawable();
                back.SetStroke(0, Android.Graphics.Color.Transparent);
                Control.SetBackground(back);
            }
        }
    }
}
