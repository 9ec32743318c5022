/*
 * Carries a mobile and customer number for a signatory lookup on corporate accounts, along with an
 * IsKYC flag.
 */
namespace ElveTro.Models
{
    public class GetCorporateAccountSignatoryDetailsRequest
    {
        public string MobileNumber { get; set; }
        public string CustNo { get; set; }
        public bool IsKYC { get; set; }
    }
}
