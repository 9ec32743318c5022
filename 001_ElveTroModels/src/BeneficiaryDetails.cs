/*
 * Describes a saved beneficiary: mobile number, name, log time, a JSON URL and a background
 * colour.
 */
namespace ElveTro.Models
{
    public class BeneficiaryDetails
    {
        public string MobileNo { get; set; }
        public string BeneficiaryName { get; set; }
        public string LogDateTime { get; set; }
        public string JsonUrl { get; set; }
        public string BGColor { get; set; }
    }
}
