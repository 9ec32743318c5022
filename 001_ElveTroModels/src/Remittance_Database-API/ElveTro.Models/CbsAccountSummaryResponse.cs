/*
 * Returns an account summary whose amount, term, EMI and ROI fields are all strings, so callers
 * must parse them before arithmetic. A ResponseStatus reports the outcome next to the data.
 */
namespace ElveTro.Models
{
    public class CbsAccountSummaryResponse
    {
        public string AccountType { get; set; }
        public string AccountName { get; set; }
        public string Lbrcode { get; set; }
        public string LonAmount { get; set; }
        public string Lonterm { get; set; }
        public string TermBasis { get; set; }
        public string EMI { get; set; }
        public string ROI { get; set; }
        public string OutStandingAmt { get; set; }
        public string BranchName { get; set; }
        public string AccountNumber { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
