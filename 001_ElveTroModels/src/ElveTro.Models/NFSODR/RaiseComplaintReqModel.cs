/*
 * Describes a complaint against a card transaction: its id, date and customer reference, the
 * adjustment flag, code and amount, card and acquirer, a reference URL, amount and remarks, all as
 * strings.
 */
namespace ElveTro.Models.NFSODR
{
    public class RequestComplaintReq
    {
        public string TransactionId { get; set; }
        public string TransactionDate { get; set; }
        public string CustomerRefNo { get; set; }
        public string AdjFlag { get; set; }
        public string AdjCode { get; set; }
        public string AdjAmount { get; set; }
        public string CardNumber { get; set; }
        public string AcquirerId { get; set; }
        public string RefUrl { get; set; }
        public string Amount { get; set; }
        public string Remarks { get; set; }
    }
}
