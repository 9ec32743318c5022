/*
 * Carries the inputs for a balance enquiry, all as settable strings; nothing is validated, so any
 * unset field stays null.
 */
namespace ElveTro.Models
{
    public class CbsBalanceEnquiryRequest
    {
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
        public string CustNo { get; set; }
        public string MobileNo { get; set; }
        public string AcctID { get; set; }
        public string AccountType { get; set; }
        public string prodcode { get; set; }
    }
}
