/*
 * Carries an offline bill payment: payment reference, agent and biller ids, init channel, bill
 * amount and convenience fee, customer mobile, customer params as one string, payment mode and
 * info tag value, plus device ip, IMEI and OS, all as strings.
 */
namespace ElveTro.Models
{
    public class FSwitchSendBillPaymentRequestOfflineRequest
    {
        public string paymentRefId { get; set; }
        public string agentId { get; set; }
        public string billerId { get; set; }
        public string initChannel { get; set; }
        public string billAmount { get; set; }
        public string convFees { get; set; }
        public string customerMobileNumber { get; set; }
        public string customerParams { get; set; }
        public string paymentMode { get; set; }
        public string paymentInfoTagValue { get; set; }

        public string ip { get; set; }
        public string imei { get; set; }
        public string os { get; set; }
    }
}
