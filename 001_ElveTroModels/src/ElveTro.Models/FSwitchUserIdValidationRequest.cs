/*
 * Carries a user id and mobile number to validate, plus a key and a string flag named
 * isForgotPassword.
 */
namespace ElveTro.Models
{
    public class FSwitchUserIdValidationRequest
    {
        public string key { get; set; }
        public string UserId { get; set; }
        public string MobileNo { get; set; }
        public string isForgotPassword { get; set; }
    }
}
