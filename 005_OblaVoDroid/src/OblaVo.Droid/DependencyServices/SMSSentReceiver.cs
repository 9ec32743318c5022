using Android.App;
using Android.Content;
using Android.Widget;
using PrineRo.FHttpClient.AppState;

namespace OblaVo.Droid.DependencyServices
{
    [BroadcastReceiver(Enabled = true, Label = "Send SMS", Exported = false)]
    [IntentFilter(new[] { "SMS_DELIVERED" })]
    public class SMSSentReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            switch ((int)ResultCode)
            {
                case (int)Result.Ok:
                    Toast.MakeText(Android.App.Application.Context, "SMS Delivered", ToastLength.Short).Show();
                    AppState.smsDelivered = true;
                    break;

                case (int)Result.Canceled:
                    Toast.MakeText(Android.App.Application.Context, "SMS not delivered", ToastLength.Short).Show();
                    AppState.smsDelivered = false;
                    break;
            }
        }
    }
}
