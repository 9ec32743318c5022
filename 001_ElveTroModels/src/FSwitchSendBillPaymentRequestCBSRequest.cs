/*
 * Holds the reference id, transaction reference id, convenience fee, payment mode and payment info
 * value for a CBS payment request.
 */
namespace ElveTro.Models
{
    public class FSwitchSendBillPaymentRequestCBSRequest
    {
        public string ReferenceId { get; set; }
        public string TransactionRefId { get; set; }
        public string ConvFees { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentInfoValue { get; set; }
    }
}
