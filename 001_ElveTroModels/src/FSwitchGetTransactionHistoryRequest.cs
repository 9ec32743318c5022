/*
 * Queries payment history with agent id, customer mobile number, a from and to date and a
 * transaction reference number, all strings; the response returns PaymentHistory rows with a
 * ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetTransactionHistoryRequest
    {
        public string AgentId { get; set; }
        public string CustomerMobileNumber { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string TransactionReferenceNo { get; set; }
    }

    public class FSwitchGetTransactionHistoryResponse
    {
        public List<PaymentHistory> PaymentHistory { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
