using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using PrineRo.Components;
using Java.Interop;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace OblaVo.Droid.CustomRenderer
{
    [System.Obsolete]
    public class CustomEntryRenderer : EntryRenderer
    {
        public override bool DispatchKeyEvent(KeyEvent e)
        {
            if (e.Action == KeyEventActions.Down
                && e.KeyCode == Keycode.Del
                && string.IsNullOrWhiteSpace(Control.Text))
            {
                CustomEntry entry = (CustomEntry)Element;
                entry.OnBackspacePressed();
            }

            return base.DispatchKeyEvent(e);
        }
        public class Callback : Java.Lang.Object, ActionMode.ICallback
        {
            public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
            {
                return false;
            }

            public bool OnCreateActionMode(ActionMode mode, IMenu menu)
            {
                return false;
            }

            public void OnDestroyActionMode(ActionMode mode)
            {
                
            }

            public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
            {
                return false;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.CustomSelectionActionModeCallback = new Callback();
                Control.SetTextIsSelectable(false);
                Control.LongClickable = false;
                
                // To Disable the Entry Element to Underline

                var background = new GradientDrawable();
                background.SetColor((int)Android.Graphics.Color.Transparent);
                Control.SetBackgroundDrawable(background);
                Control.SetRawInputType(InputTypes.TextVariationVisiblePassword);
                Control.SetHintTextColor(Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.Gray));

                if ((int)Build.VERSION.SdkInt >= 29)
                {
                    Control.SetTextCursorDrawable(Resource.Drawable.wrapper);
                }
                else
                {
                    IntPtr txt1 = Android.Runtime.JNIEnv.FindClass(typeof(TextView));
                    IntPtr curDrawRes = Android.Runtime.JNIEnv.GetFieldID(txt1, "mCursorDrawableRes", "I");
                    Android.Runtime.JNIEnv.SetField(Control.Handle, curDrawRes, Resource.Drawable.wrapper);
                }
            }
        }
    }
}
