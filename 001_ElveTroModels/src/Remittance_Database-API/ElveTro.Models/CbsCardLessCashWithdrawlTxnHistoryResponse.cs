/*
 * Returns withdrawal records in a CardlessCashWithdrawlTxn list named List, plus a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsCardlessCashWithdrawlTxnHistoryResponse
    {
        public List<CardlessCashWithdrawlTxn> List { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
