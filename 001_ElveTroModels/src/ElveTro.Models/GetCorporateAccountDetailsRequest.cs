/*
 * Carries a mobile number and customer number for a corporate account lookup, along with an IsKYC
 * flag.
 */
namespace ElveTro.Models
{
    public class GetCorporateAccountDetailsRequest
    {
        public string MobileNumber { get; set; }
        public string CustNo { get; set; }
        public bool IsKYC { get; set; }
    }
}
