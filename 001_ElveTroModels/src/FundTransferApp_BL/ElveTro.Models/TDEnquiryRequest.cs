/*
 * Carries a branch code, account number, double amount, remarks and mobile number for an enquiry.
 */
namespace ElveTro.Models
{
    public class TDEnquiryRequest
    {        
        public string BranchCode { get; set; }      
        public string AccountNumber { get; set; }        
        public double Amount { get; set; }        
        public string Remarks { get; set; }        
        public string MobileNumber { get; set; }
    }
}
