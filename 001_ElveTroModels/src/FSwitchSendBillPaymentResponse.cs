/*
 * Returns a bill payment result as SendBillPaymentDto with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchSendBillPaymentResponse
    {
        public SendBillPaymentDto SendBillPaymentDto { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
