using System;
using System.ComponentModel;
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
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views.InputMethods;

namespace OblaVo.Droid.CustomRenderer
{
    [System.Obsolete]
    public class MpinEntryRenderer : EntryRenderer
    {
        
        public override bool DispatchKeyEvent(KeyEvent e)
        {
            if (e.Action == KeyEventActions.Down
                && e.KeyCode == Keycode.Del
                && string.IsNullOrWhiteSpace(Control.Text))
            {
                MpinEntry entry = (MpinEntry)Element;
                entry.OnBackspacePressed();
            }

            return base.DispatchKeyEvent(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == "ReturnType")
            {
                var entry = sender as MpinEntry;
                Control.ImeOptions = ((ReturnType)entry.ReturnKeyType).GetValueFromDescription();
                Control.SetImeActionLabel(entry.ReturnKeyType.ToString(), Control.ImeOptions);
            }

        


        }

        

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.SetTextIsSelectable(false);
                Control.LongClickable = false;
                // To Disable the Entry Element to Underline

                var background = new GradientDrawable();
                background.SetColor((int)Android.Graphics.Color.Transparent);
                Control.SetBackgroundDrawable(background);

                Control.SetHintTextColor(Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.Gray));
                Control.CustomSelectionActionModeCallback = new Callback();

                Control.LongClickable = false;

                var entry = e.NewElement as MpinEntry;
                Control.ImeOptions = ((ReturnType)entry.ReturnKeyType).GetValueFromDescription();
                Control.SetImeActionLabel(entry.ReturnKeyType.ToString(), Control.ImeOptions);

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
    public static class EnumExtensions
    {
        
        public static ImeAction GetValueFromDescription(this ReturnType value)
        {
            Type type = typeof(ImeAction);
            if (!type.IsEnum)
                throw new InvalidOperationException();

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                    typeof(System.ComponentModel.DescriptionAttribute)) is System.ComponentModel.DescriptionAttribute attribute)
                {
                    if (attribute.Description == value.ToString())
                        return (ImeAction)field.GetValue(null);
                }
                else
                {
                    if (field.Name == value.ToString())
                        return (ImeAction)field.GetValue(null);
                }
            }
            throw new NotSupportedException(string.Format("Not supported on Android: {0}", value));
        }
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
}
