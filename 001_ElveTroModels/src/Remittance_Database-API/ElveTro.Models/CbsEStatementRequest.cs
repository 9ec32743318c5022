/*
 * Asks for a statement over a FromDate to ToDate range, together with account, customer and
 * product identifiers and the Last-prefixed values. All of them are strings with no format
 * enforced here.
 */
namespace ElveTro.Models
{
    public class CbsEStatementRequest
    {
        public string AccountNumber { get; set; }

        public string BranchCode { get; set; }

        public string FromDate { get; set; }

        public string ToDate { get; set; }
        public string CustNo { get; set; }

        public string LstTxnId { get; set; }
        public string LastTransDate { get; set; }
        public string Lastpartrannum { get; set; }
        public string Lasttranspostdatetime { get; set; }
        public string Lastbalance { get; set; }
        public string AcctId { get; set; }
        public string prodcode { get; set; }
        public string AccountType { get; set; }
        /// <summary>
        /// isCorporate is the only non-string field and reads false when omitted.
        /// </summary>
        public bool isCorporate { get; set; }
    }
}
