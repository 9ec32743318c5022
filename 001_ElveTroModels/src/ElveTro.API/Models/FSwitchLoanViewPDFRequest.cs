/*
 * Loan PDF request with a key, a date range, a product account id and a branch code held as an int
 * rather than a string.
 */
namespace ElveTro.Models
{
    public class FSwitchLoanViewPDFRequest
    {
        public string Key { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int BranchCode { get; set; }
        public string PrdAcctId { get; set; }
    }
}
