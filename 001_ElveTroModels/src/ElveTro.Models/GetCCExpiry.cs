/*
 * Holds a branch and account number with the CC, CC limit, CC limit grace and insurance expiry
 * dates, all stored as strings.
 */
namespace ElveTro.Models
{
    public class GetCCExpiry
    {
        public string BranchCode { get; set; }
        public string AcctNo { get; set; }
        public string CCDexpiry { get; set; }
        public string CCLimitExpiry { get; set; }
        public string CCLimitGraceExpiry { get; set; }
        public string InsuranceExpiryDate { get; set; }
    }
}
