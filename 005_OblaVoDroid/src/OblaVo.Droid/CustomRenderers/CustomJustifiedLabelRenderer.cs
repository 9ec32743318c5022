using Android.Content;
using PrineRo.Components;
using OblaVo.Droid.CustomRenderers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomJustifiedLabel), typeof(CustomJustifiedLabelRenderer))]
namespace OblaVo.Droid.CustomRenderers
{
    public class CustomJustifiedLabelRenderer : LabelRenderer
    {
        public CustomJustifiedLabelRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            try
            {
                if (Control != null && Convert.ToInt32(Android.OS.Build.VERSION.SdkInt) >= 29)
                {
                    Control.JustificationMode = Android.Text.JustificationMode.InterWord;

                    Control.TextAlignment = Android.Views.TextAlignment.ViewStart;
                    Control.Gravity = Android.Views.GravityFlags.FillHorizontal | Android.Views.GravityFlags.CenterVertical;
                }

            }
            catch (Exception ex)
            {
            }
        }
    }
}
