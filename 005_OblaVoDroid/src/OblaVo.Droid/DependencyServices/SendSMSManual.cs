using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using PrineRo.FHttpClient.AppState;
using OblaVo.DependencyServices;
using Xamarin.Forms;

[assembly: Dependency(typeof(OblaVo.Droid.DependencyServices.SendSMSManual))]
namespace OblaVo.Droid.DependencyServices
{
    public class SendSMSManual : SendSmsInterface
    {
        public async Task<string> composeMmsMessage(string message)
        {
            string status = "";
            // new send sms implementation to send sms to anybody no need to have 
            // number in any contact list on device.
            var ToPH = Android.Net.Uri.Parse($"smsto:{AppState.MSG_RECEIPENT}");
            
            Intent sendIntent = new Intent(Intent.ActionSendto, ToPH);
            sendIntent.PutExtra("sms_body", message);
            sendIntent.SetFlags(ActivityFlags.NewTask);
            sendIntent.PutExtra("exit_on_sent", true);

            // pass it initial context as we are in a activity not in main page
            Android.App.Application.Context.StartActivity(sendIntent);
            AppState.SMSSentFlag = "true";

            status = "true";

            return status;
        }
    }
}
