/*
 * Carries a mobile number, customer number and account number for an account lookup, along with
 * IsKYC and isCorporate flags.
 */
namespace ElveTro.Models
{
    public class GetAccountDetailsRequest
    {
        public string MobileNumber { get; set; }
        public string CustNo { get; set; }
        public string AccountNo { get; set; }
        public bool IsKYC { get; set; }
        public bool isCorporate { get; set; }
    }
}
