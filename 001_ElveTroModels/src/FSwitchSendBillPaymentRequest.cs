/*
 * Requests a bill payment with payment reference and reference ids, bill amount, convenience fee,
 * payment mode and payment info tag value, plus device ip, IMEI and OS.
 */
namespace ElveTro.Models
{
    public class FSwitchSendBillPaymentRequest
    {
        public string paymentReferenceId { get; set; }
        public string referenceId { get; set; }
        public string billAmount { get; set; }
        public string ConvFees { get; set; }
        public string PaymentMode { get; set; }
        public string paymentInfoTagValue { get; set; }
        public string ip { get; set; }
        public string imei { get; set; }
        public string os { get; set; }
    }
}
