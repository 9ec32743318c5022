/*
 * Renders the shared CustomFrame control on Android by replacing the native background with a
 * transparent rounded drawable, outlined by a dashed border built from the element's CornerRadius
 * and BorderColor.
 */
using PrineRo.Components;
using PrineRo.Droid.CustomRenderer;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using AppUpd = Android;
[assembly: ExportRenderer(typeof(CustomFrame), typeof(CustomFrameRenderer))]
namespace PrineRo.Droid.CustomRenderer
{
    public class CustomFrameRenderer : Xamarin.Forms.Platform.Android.AppCompat.FrameRenderer
    {
        public CustomFrameRenderer(Context context) : base(context)
        {
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);
            // The cast depends on the ExportRenderer registration above, which attaches this
            // renderer only to CustomFrame elements.
            var element = Element as CustomFrame;
            float cornerRadius = element.CornerRadius;
            var back = new GradientDrawable();
            // Eight values, because the radii array holds an x and a y radius for each of the four
            // corners.
            back.SetCornerRadii(new float[] { cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius });
            back.SetColor(Android.Graphics.Color.Transparent.ToArgb());
            // Draws a 1-pixel stroke as dashes 20 units long separated by 5-unit gaps.
            back.SetStroke(1, element.BorderColor.ToAndroid(), 20, 5);
            Control.SetBackground(back);
        }
    }
}
