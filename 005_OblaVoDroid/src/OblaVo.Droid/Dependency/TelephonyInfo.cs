using System;
using System.Linq;
using Android.Content;
using Android.Telephony;

namespace OblaVo.Droid.Dependency
{
    // Port of the Java dual-SIM helper: the IMEI and state of each SIM slot, read once from the telephony services.
    public sealed class TelephonyInfo
    {
        static TelephonyInfo telephonyInfo;
        static string imeiSIM1, imeiSIM2, defaultSIM;
        static bool isSIM1Ready, isSIM2Ready;

        private TelephonyInfo()
        {
        }

        public static TelephonyInfo getInstance(Context context)
        {
            if (telephonyInfo == null)
            {
                telephonyInfo = new TelephonyInfo();
                TelephonyManager telephonyManager = (TelephonyManager)context.GetSystemService(Context.TelephonyService);
                var subscriptions = SubscriptionManager.From(context).ActiveSubscriptionInfoList ?? Enumerable.Empty<SubscriptionInfo>();
                // Vendors name the per-slot getter differently (MTK "Gemini"); without one only SIM 1's IMEI is known.
                imeiSIM1 = getDeviceIdBySlot(telephonyManager, "getDeviceIdGemini", 0) ?? getDeviceIdBySlot(telephonyManager, "getDeviceId", 0) ?? telephonyManager.DeviceId;
                imeiSIM2 = getDeviceIdBySlot(telephonyManager, "getDeviceIdGemini", 1) ?? getDeviceIdBySlot(telephonyManager, "getDeviceId", 1);
                isSIM1Ready = subscriptions.Any(s => s.SimSlotIndex == 0);
                isSIM2Ready = subscriptions.Any(s => s.SimSlotIndex == 1);
                defaultSIM = subscriptions.FirstOrDefault(s => s.Number == telephonyManager.Line1Number)?.SimSlotIndex.ToString();
            }
            return telephonyInfo;
        }

        static string getDeviceIdBySlot(TelephonyManager telephony, string predictedMethodName, int slotID)
        {
            try
            {
                var getSimID = telephony.Class.GetMethod(predictedMethodName, Java.Lang.Integer.Type);
                return getSimID.Invoke(telephony, slotID)?.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string getImeiSIM1() => imeiSIM1;
        public static string getImeiSIM2() => imeiSIM2;
        public static bool checkisSIM1Ready() => isSIM1Ready;
        public static bool checkisSIM2Ready() => isSIM2Ready;
        public static bool isDualActiveSIMS() => isSIM1Ready && isSIM2Ready;
        public static string getDefaultSIM() => defaultSIM;
    }
}
