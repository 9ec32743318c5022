/*
 * Returns an offline payment result as SendBillPaymentDto with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchSendBillPaymentRequestOfflineResponse
    {
        public SendBillPaymentDto SendBillPaymentDto { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
