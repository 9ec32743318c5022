/*
 * Loan enquiry request holding a key, an amount, a purpose, an email and a loan type, all as
 * unchecked strings.
 */
namespace ElveTro.Models
{
    public class FSwitchLoanEnquiryRequest
    {
        public string Key { get; set; }
        public string Amount { get; set; }
        public string LoanPurpose { get; set; }
        public string Email { get; set; }
        public string LoanType { get; set; }
    }
}
