using Android.App;
using Android.Content;
using Android.Telephony;
using Android.Widget;
using Xamarin.Forms;

namespace OblaVo.Droid.DependencyServices
{
    public class TappedPage
    {
        private void NavigateBackToMainPage() { }
    }

    [BroadcastReceiver(Exported = true, Permission = "android.permission.SEND_SMS")]

    public class SmsSend : BroadcastReceiver
    {


        public static bool flagsent;
        MainActivity mainActivity = Xamarin.Forms.Forms.Context as MainActivity;
        public override void OnReceive(Context context, Android.Content.Intent intent)
        {
            switch ((int)ResultCode)
            {
                case (int)Result.Ok:
                    Toast.MakeText(Android.App.Application.Context, "SMS has been sent", ToastLength.Short).Show();
                    break;
                case (int)SmsResultError.GenericFailure:
                    Toast.MakeText(Android.App.Application.Context, "SMS was unable sent", ToastLength.Short).Show();
                    break;
                case (int)SmsResultError.RadioOff:
                    Toast.MakeText(Android.App.Application.Context, "SMS was unable sent", ToastLength.Short).Show();
                    break;
                case (int)SmsResultError.NoService:
                    Toast.MakeText(Android.App.Application.Context, "SMS was unable sent", ToastLength.Short).Show();
                    break;
                case (int)SmsResultError.NullPdu:
                    Toast.MakeText(Android.App.Application.Context, "SMS was unable sent", ToastLength.Short).Show();
                    break;
                case (int)Result.Canceled:
                    break;

            }
        }
    }
}
