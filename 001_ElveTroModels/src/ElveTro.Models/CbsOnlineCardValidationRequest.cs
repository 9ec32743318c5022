/*
 * Identifies the customer by mobile number and customer number for card validation.
 */
namespace ElveTro.Models
{
    public class CbsOnlineCardValidationRequest
    {
        public string MobileNumber { get; set; }
        public string CustNo { get; set; }
    }
}
