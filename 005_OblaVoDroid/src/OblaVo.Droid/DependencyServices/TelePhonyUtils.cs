using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;
using PrineRo.FHttpClient.AppState;
using OblaVo.DependencyServices;
using OblaVo.Droid.Dependency;
using OblaVo.Models;

[assembly: Xamarin.Forms.Dependency(typeof(OblaVo.Droid.DependencyServices.TelePhonyUtils))]
namespace OblaVo.Droid.DependencyServices
{
    public class TelePhonyUtils : ITelePhoney
    {
        TaskCompletionSource<bool> SMSSendtaskCompletionSource;
        public TelephonyInfo telephonyInfo;
        public static TaskCompletionSource<List<DeviceInfo>> SIMDescription { get; set; }
        static bool check = false;
        SMSSentReceiver smsReceiver = new SMSSentReceiver();
        SmsSend sMSSend = new SmsSend();
        public static int SimCardCount = 99;

        public TelePhonyUtils()
        {
            telephonyInfo = TelephonyInfo.getInstance(Xamarin.Forms.Forms.Context);
        }

        public Task<List<DeviceInfo>> SimCollecInfo()
        {
            SIMDescription = new TaskCompletionSource<List<DeviceInfo>>();
            List<DeviceInfo> sim = new List<DeviceInfo>();
            // Creating the instance of 'SubscriptionManager' using the static function 'from()' and 
            // passing the context 
            if (Convert.ToInt32(Build.VERSION.SdkInt) >= 22)
            {
                TelephonyInfo.getInstance(Xamarin.Forms.Forms.Context);

                var subscriptionManager = SubscriptionManager.From(Xamarin.Forms.Forms.Context);

                var subscriptionInfo = subscriptionManager.ActiveSubscriptionInfoList ?? new List<SubscriptionInfo>();
                SimCardCount = subscriptionInfo.Count;

                if (subscriptionInfo.Count > 0)
                {

                    for (var i = 0; i < subscriptionInfo.Count; ++i)
                    {
                        sim.Add(new DeviceInfo
                        {
                            displayName = subscriptionInfo[i].CarrierName + "  SIM " + (i + 1),
                            Iccid = subscriptionInfo[i].IccId,
                            slodid = subscriptionInfo[i].SimSlotIndex,
                            subscriptionid = subscriptionInfo[i].SubscriptionId,
                            mobileno = subscriptionInfo[i].Number,
                            imei = getImei(subscriptionInfo[i].SimSlotIndex),
                        });
                        AppState.defaultSimId = sim[i].imei;
                    }

                }
            }
            else
            {
                TelephonyInfo.getInstance(Xamarin.Forms.Forms.Context);

                SimCardCount = 0;
                TelephonyManager telephonyManager = (TelephonyManager)Xamarin.Forms.Forms.Context.GetSystemService(Context.TelephonyService);

                if (TelephonyInfo.checkisSIM1Ready() && TelephonyInfo.checkisSIM2Ready())
                {
                    SimCardCount = 2;
                    
                    sim.Add(new DeviceInfo
                    {
                        displayName = "Send with Sim 1",
                        Iccid = "0",
                        slodid = 0,
                        subscriptionid = Convert.ToInt64(telephonyManager.SubscriberId),
                        mobileno = telephonyManager.Line1Number,
                        imei = getImei(0),
                    });
                    sim.Add(new DeviceInfo
                    {
                        displayName = "Send with Sim 2",
                        Iccid = "1",
                        slodid = 1,
                        subscriptionid = Convert.ToInt64(telephonyManager.SubscriberId) + 1,
                        mobileno = (telephonyManager.Line1Number + 1).ToString(),
                        imei = getImei(1),
                    });
                }
                else
                {
                    if (TelephonyInfo.checkisSIM1Ready())
                    {
                        SimCardCount = 1;
                        sim.Add(new DeviceInfo
                        {
                            displayName = "Send with Sim 1",
                            Iccid = "0",
                            slodid = 0,
                            subscriptionid = Convert.ToInt64(telephonyManager.SubscriberId),
                            mobileno = telephonyManager.Line1Number,
                            imei = getImei(0),
                        });
                    }
                    else
                        if (TelephonyInfo.checkisSIM2Ready())
                    {
                        SimCardCount = 1;
                        sim.Add(new DeviceInfo
                        {
                            displayName = "Send with Sim 2",
                            Iccid = "1",
                            slodid = 1,
                            subscriptionid = Convert.ToInt64(telephonyManager.SubscriberId) + 1,
                            mobileno = (telephonyManager.Line1Number + 1).ToString(),
                            imei = getImei(1),
                        });

                    }
                }
            }
            SIMDescription.SetResult(sim);

            return SIMDescription.Task;
        }
        public Task<bool> SendSMS(string CarrierDisplayName, string phoneNumber, string text)
        {
            SMSSendtaskCompletionSource = new TaskCompletionSource<bool>();
            TelephonyInfo.getInstance(Xamarin.Forms.Forms.Context);
            if (TelephonyInfo.isDualActiveSIMS() && AppState.IsDual)
            {
                if (Convert.ToInt32(Build.VERSION.SdkInt) >= 22)
                {

                    var subscriptionInfo = SubscriptionManager.From(Xamarin.Forms.Forms.Context).ActiveSubscriptionInfoList ?? new List<SubscriptionInfo>();

                    for (var i = 0; i < subscriptionInfo.Count; ++i)
                    {
                        var info = subscriptionInfo[i];
                        if (info.SubscriptionId.ToString() == CarrierDisplayName.Trim())
                        {
                            var number = info.Number;
                            // WARNING! If you pass the intents as null, neither the "SMS_SENT" nor "SMS_DELIVERED" broadcasts will 
                            // be sent, and your receivers won't fire
                            PendingIntent sentPI = CreateStatusIntent("SMS_SENT");
                            PendingIntent deliveredPI = CreateStatusIntent("SMS_DELIVERED");

                            var smsManager = SmsManager.GetSmsManagerForSubscriptionId(info.SubscriptionId);
                            
                            smsManager.SendTextMessage(phoneNumber, null, text, sentPI, deliveredPI);
                            SMSSendtaskCompletionSource.SetResult(true);
                            break;
                        }
                    }
                    SMSSendtaskCompletionSource.TrySetResult(false);
                }
                else
                {
                    if (!check)
                    {
                        check = true;


                        int simid = Convert.ToInt16(CarrierDisplayName);
                        

                        // WARNING! If you pass the intents as null, neither the "SMS_SENT" nor "SMS_DELIVERED" broadcasts will 
                        // be sent, and your receivers won't fire
                        PendingIntent sentPI = CreateStatusIntent("SMS_SENT");
                        PendingIntent deliveredPI = CreateStatusIntent("SMS_DELIVERED");
                       

                        bool sent = SimUtil.sendSMS(
                        Xamarin.Forms.Forms.Context, simid, phoneNumber, null, text, sentPI, deliveredPI);
                        check = false;

                        SMSSendtaskCompletionSource.SetResult(sent);
                    }

                }
            }
            else
            {
                // WARNING! If you pass the intents as null, neither the "SMS_SENT" nor "SMS_DELIVERED" broadcasts will 
                // be sent, and your receivers won't fire
                PendingIntent sentPI = CreateStatusIntent("SMS_SENT");
                PendingIntent deliveredPI = CreateStatusIntent("SMS_DELIVERED");



                var smsManager = SmsManager.Default;
                smsManager.SendTextMessage(phoneNumber, null, text, sentPI, deliveredPI);
                SMSSendtaskCompletionSource.SetResult(true);
            }
            return SMSSendtaskCompletionSource.Task;

        }
       

        private static PendingIntent CreateStatusIntent(string action)
        {
            var context = Xamarin.Forms.Forms.Context;
            var intent = new Intent(action).SetPackage(context.PackageName);
            return PendingIntent.GetBroadcast(context, 0, intent, PendingIntentFlags.Immutable);
        }

        public string getImei(int index)
        {
            if (index == 0)
            {
                return TelephonyInfo.getImeiSIM1();
            }
            else
            {
                return TelephonyInfo.getImeiSIM2();
            }
        }

    

        public string Get_SIM1()
        {
            var access = TelephonyInfo.getImeiSIM1();
            return access;
        }

        public string Get_SIM2()
        {
            var access = TelephonyInfo.getImeiSIM2();
            return access;
        }

        public string Get_Default_Sim()
        {
            return TelephonyInfo.getDefaultSIM();
        }

        public bool CheckIsDual()
        {
            if (SimCardCount == 99)
            {
                SimCollecInfo();
            }

            if (SimCardCount > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool CheckSimExists()
        {
            if (SimCardCount == 99)
            {
                SimCollecInfo();
            }

            if (SimCardCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
    }
}
