/*
 * Renders the shared FinSwitch element, which the framework sees as a Button, by replacing the
 * native Android button with a SwitchButton from the switchbutton library. The starting checked
 * state is copied from the element, and each native toggle is pushed back into the element.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Com.Kyleduo.Switchbutton;
using Xamarin.Forms.Platform.Android;
using PrineRo.Components;
using Xamarin.Forms;

namespace App14.Droid
{
    public class MySwitchRenderer : ButtonRenderer
    {
        private Context context { get; }


        public MySwitchRenderer(Context context) : base(context)
        {
            this.context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {



            base.OnElementChanged(e);

            // Runs only when a native control exists and a new element is attached. On detach,
            // e.NewElement is null and nothing is replaced.
            if (Control != null && e.NewElement != null)
            {
                // The as cast yields null for any element that is not a FinSwitch, so reading
                // sb.Checked below depends on this renderer being used only for FinSwitch.
                FinSwitch sb = Element as FinSwitch;
                SwitchButton switchButton = new SwitchButton(context);

                switchButton.SetHighlightColor(Android.Graphics.Color.Green);

                switchButton.CheckedChange += SwitchButton_CheckedChange;
                switchButton.Checked = sb.Checked;

                SetNativeControl(switchButton);

            }

        }

        private void SwitchButton_CheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            FinSwitch sb = Element as FinSwitch;
            // Copies the native state into IsToggle, sets the text colour to red on every change,
            // and then raises the element's own toggle logic with the same value.
            sb.IsToggle = e.IsChecked;
            sb.TextColor = Xamarin.Forms.Color.Red;
            sb.OnToggled(e.IsChecked);
        }
    }


}
