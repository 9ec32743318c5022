using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using FinKeyboard.Components;
using OblaVo.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(KeyboardView), typeof(FinKeyboardRenderer), Priority = 10)]

namespace OblaVo.Droid.CustomRenderers
{
    public class FinKeyboardRenderer : PageRenderer
    {
        public EditText mTargetView;        //Editview of entry field  
        public Android.InputMethodServices.Keyboard mKeyboard;
        private Activity activity;
        private Android.Views.View view;
        public FinKeyboardRenderer(Context context) : base(context)
        {
        }
    }
}
