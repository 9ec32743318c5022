/*
 * Wraps an offline CBS payment result as a SendBillPaymentDto with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchSendBillPaymentRequestOfflineCBSResponse
    {
        public SendBillPaymentDto SendBillPaymentDto { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
