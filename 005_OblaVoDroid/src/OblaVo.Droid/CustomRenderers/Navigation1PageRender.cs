using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;
using System;
using Xamarin.Forms;
using OblaVo.Components;
using OblaVo.Droid.CustomRenderers;

[assembly: ExportRenderer(typeof(Navigation1Page), typeof(Navigation1PageRender))]
namespace OblaVo.Droid.CustomRenderers
{
    public class Navigation1PageRender : PageRenderer
    {

        public Navigation1PageRender()
        {
        }

        public Navigation1PageRender(Android.Content.Context context) : base(context)
        {
            var actionBar = ((MainActivity)Context).SupportActionBar;
            if (actionBar != null)
                actionBar.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.ParseColor("#24690C")));
        }

        public Navigation1PageRender(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
            var actionBar = ((MainActivity)Context).SupportActionBar;
            if (actionBar != null)
                actionBar.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.ParseColor("#24690C")));
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                SetBarBackgroundColor();
            }
        }

        private void SetBarBackgroundColor()
        {
            var actionBar = ((MainActivity)Context).SupportActionBar;
            if (actionBar != null)
                actionBar.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.ParseColor("#24690C")));
        }
        protected override void OnDetachedFromWindow()
        {
            if (Element == null)
                return;

            if (Element.Title == "FundTransfer Sucess Screen")
            {
                return;
            }
            else
            {
                var actionBar = ((MainActivity)Context).SupportActionBar;
                if (actionBar != null)
                    actionBar.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.ParseColor("#24690C")));
            }
            base.OnDetachedFromWindow();
        }

    }
}
