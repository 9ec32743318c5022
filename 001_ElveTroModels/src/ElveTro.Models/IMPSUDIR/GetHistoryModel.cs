/*
 * Filters a transaction history lookup by account, type, a transaction date and a from-to date
 * range, all as strings.
 */
namespace ElveTro.Models.IMPSUDIR
{
    public class GetTransactionHistoryReq
    {
        public string AccountNumber { get; set; }
        public string TransType { get; set; }
        public string TransDate { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        
    }
}
