/*
 * Identifies a customer or account for an enquiry. The two bool flags, isMobileValidate and
 * isCorporate, read false unless set.
 */
namespace ElveTro.Models
{
    public class CbsCustomerEnquiryRequest
    {
        public string CustomerNumber { get; set; }
        public string AccountNumber { get; set; }
        public string AcctId { get; set; }
        public string AccountType { get; set; }
        public string LbrCode { get; set; }
        public bool isMobileValidate { get; set; }
        public bool isCorporate { get; set; }
    }
}
