/*
 * Request only: Key, Amount, LoanPurpose, contact details, LoanType and requestid, all strings,
 * with no response type beside it.
 */
namespace ElveTro.Models
{
    public class CbsLoanEnquiryRequest
    {
        public string Key { get; set; }
        public string Amount { get; set; }
        public string LoanPurpose { get; set; }
        public string Email { get; set; }
        public string MobileNo { get; set; }
        public string LoanType { get; set; }

        public string requestid { get; set; }
    }
}
