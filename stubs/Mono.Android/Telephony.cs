// Stand-in for Mono.Android (not served here): Android.Telephony over the stand-in device's SIM slots and SMS gateway.
using System.Collections.Generic;
using System.Linq;
using Android.App;

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        readonly SimCard sim;
        internal TelephonyManager(SimCard sim) { this.sim = sim; }
        [System.Obsolete] public string DeviceId => sim?.Imei;
        /// <summary>The IMEI of a SIM slot's radio (getDeviceId(int), which the app's dual-SIM helper calls by reflection).</summary>
        [System.Obsolete] public string GetDeviceId(int slotIndex) => StandInDevice.Sims.FirstOrDefault(s => s.SlotIndex == slotIndex)?.Imei;
        public string SubscriberId => sim?.Imsi;
        public string Line1Number => sim?.Number;
    }

    public class SubscriptionInfo : Java.Lang.Object
    {
        readonly SimCard sim;
        internal SubscriptionInfo(SimCard sim) { this.sim = sim; }
        public string CarrierName => sim.CarrierName;
        public string IccId => sim.IccId;
        public int SimSlotIndex => sim.SlotIndex;
        public int SubscriptionId => sim.SubscriptionId;
        public string Number => sim.Number;
    }

    public class SubscriptionManager : Java.Lang.Object
    {
        SubscriptionManager() { }
        public static SubscriptionManager From(Android.Content.Context context) => new SubscriptionManager();
        public IList<SubscriptionInfo> ActiveSubscriptionInfoList => StandInDevice.Sims.OrderBy(s => s.SlotIndex).Select(s => new SubscriptionInfo(s)).ToList();
    }

    public enum SmsResultError { GenericFailure = 1, RadioOff = 2, NullPdu = 3, NoService = 4 }

    public class SmsManager : Java.Lang.Object
    {
        readonly int subscriptionId;
        SmsManager(int subscriptionId) { this.subscriptionId = subscriptionId; }
        public static SmsManager Default => new SmsManager(StandInDevice.DefaultSim?.SubscriptionId ?? -1);
        public static SmsManager GetSmsManagerForSubscriptionId(int subscriptionId) => new SmsManager(subscriptionId);

        /// <summary>Sends over the device (stored in content://sms, delivered to the bank's SMS gateway), then fires the intents.</summary>
        public void SendTextMessage(string destinationAddress, string scAddress, string text, PendingIntent sentIntent, PendingIntent deliveryIntent)
        {
            var sim = StandInDevice.Sims.FirstOrDefault(s => s.SubscriptionId == subscriptionId);
            bool ok = StandInDevice.SendSms(sim, destinationAddress, text);
            sentIntent?.Send(ok ? (int)Result.Ok : (int)(StandInDevice.AirplaneMode ? SmsResultError.RadioOff : sim == null ? SmsResultError.NoService : SmsResultError.GenericFailure));
            if (ok) deliveryIntent?.Send((int)Result.Ok);
        }
    }
}
