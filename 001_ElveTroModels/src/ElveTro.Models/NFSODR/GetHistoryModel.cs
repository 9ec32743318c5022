/*
 * Requests transaction history by account number; the IMPSUDIR request shares this class name in
 * its own namespace.
 */
namespace ElveTro.Models.NFSODR
{
    public class GetTransactionHistoryReq
    {
        public string AccountNumber { get; set; }
    }
}
