/*
 * Requests an IMPS statement by branch, account, reference number, RRN and a from and to date held
 * as strings, and returns IMPSTxnList rows with a ResponseStatus. Each row holds a serial number,
 * remitter and payee names and accounts, an amount, and string balance, timestamp and status
 * fields.
 */
using System.Collections.Generic;
namespace ElveTro.Models
{
    public class FSwitchImpsTxnStatementRequest
    {
        public string BranchCode { get; set; }

        public string AccountNumber { get; set; }

        public string ReferenceNo { get; set; }

        public string FromDate { get; set; }

        public string ToDate { get; set; }

        public string RRN { get; set; }
    }
    public class FSwitchImpsTxnStatementResponse
    {
        public List<IMPSTxnList> TransactionsList { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
    public class IMPSTxnList
    {
        public int SrNo { get; set; }

        public string TrnDate { get; set; }

        public string RemiterName { get; set; }

        public string RemiterAccounNo { get; set; }

        public string PayeeName { get; set; }

        public string PayeerAccounNo { get; set; }

        /// <summary>
        /// Amount is a double while Balance is a string, so combining them needs Balance parsed
        /// first.
        /// </summary>
        public double Amount { get; set; }

        public string RRN { get; set; }

        public string Balance { get; set; }

        public string TimeStamp { get; set; }

        public string ChqNo { get; set; }

        public string Status { get; set; }

        public string TransactionId { get; set; }
    }
}
