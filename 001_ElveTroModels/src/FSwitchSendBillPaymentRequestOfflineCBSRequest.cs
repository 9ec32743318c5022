/*
 * Carries an offline CBS payment: reference, agent and biller ids, channel, amount, convenience
 * fee, customer mobile, customer parameters as one string, payment mode and info value. It has no
 * transaction reference id, unlike the CBS request.
 */
namespace ElveTro.Models
{
    public class FSwitchSendBillPaymentRequestOfflineCBSRequest
    {
        public string ReferenceId { get; set; }
        public string AgentId { get; set; }
        public string BillerId { get; set; }
        public string PaymentChannel { get; set; }
        public string Amount { get; set; }
        public string ConvFees { get; set; }
        public string CustomerMobileNumber { get; set; }
        public string CustomerParameters { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentInfoValue { get; set; }
    }
}
