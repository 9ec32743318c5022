/*
 * Requests IMPS transaction history by branch code and account number; the response returns a
 * TransactionList list with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchImpsTxnHistoryRequest
    {
        public string BranchCode { get; set; }

        public string AccountNumber { get; set; }
    }
    public class FSwitchImpsTxnHistoryResponse
    {
        public List<TransactionList> transactions { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
