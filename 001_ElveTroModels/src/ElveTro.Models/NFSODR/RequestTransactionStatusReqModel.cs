/*
 * Identifies a card transaction for a status lookup; unlike the IMPSUDIR status request, its date
 * is a string, not a DateTime.
 */
namespace ElveTro.Models.NFSODR
{
    public class RequestTransactionStatusReq
    {
        public string TransactionId { get; set; }
        public string MessageId { get; set; }
        public string CustomerRefNo { get; set; }
        public string TransactionDate { get; set; }
        public string CardNumber { get; set; }
        public string Amount { get; set; }
        public string DisputeType { get; set; }
    }
}
