/*
 * Carries a customer number, mobile number and branch token used to look up token details.
 */
namespace ElveTro.Models
{
    public class FSwitchViewBranchTokenDetailsRequest
    {
        public string CustNo { get; set; }
        public string MobNo { get; set; }
        public string BranchToken { get; set; }
    }
}
