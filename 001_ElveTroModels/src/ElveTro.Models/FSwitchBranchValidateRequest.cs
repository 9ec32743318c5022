/*
 * Sends the customer number, mobile number and branch token for branch validation, and flags
 * whether the call is part of a forgot-password flow.
 */
namespace ElveTro.Models
{
    public class FSwitchBranchValidateRequest
    {
        public string CustNo { get; set; }
        public string MobNo { get; set; }
        public string BranchToken { get; set; }
        public bool isForgotPassword { get; set; }
    }
}
