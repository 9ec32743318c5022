/*
 * Requests a duplicate payment receipt by refId; the response reuses SendBillFetchDto for the
 * receipt data.
 */
namespace ElveTro.Models
{
    public class FSwitchGetDuplicatePaymentReceiptRequest
    {
        public string refId { get; set; }
    }
    public class FSwitchGetDuplicatePaymentReceiptResponse
    {
        public SendBillFetchDto SendBillFetchDto { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
