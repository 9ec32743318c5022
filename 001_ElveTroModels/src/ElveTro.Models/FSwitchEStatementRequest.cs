/*
 * Request for an e-statement covering an account and date range. The customer number, account id
 * and account type are added for the downstream API call.
 */
namespace ElveTro.Models
{
    public class FSwitchEStatementRequest
    {
        public string AccountNumber { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        // API Call
        public string CustNo { get; set; }
        public string AcctID { get; set; }
        public string AccountType { get; set; }
    }
}
