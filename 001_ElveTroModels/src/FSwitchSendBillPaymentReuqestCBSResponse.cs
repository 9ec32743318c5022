/*
 * Returns a CBS payment result as SendBillPaymentDto with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchSendBillPaymentReuqestCBSResponse
    {
        public SendBillPaymentDto SendBillPaymentDto { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
