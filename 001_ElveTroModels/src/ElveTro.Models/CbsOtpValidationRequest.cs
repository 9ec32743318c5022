/*
 * Sends an OTP with the card number and expiry date, all as strings.
 */
namespace ElveTro.Models
{
    public class CbsOtpValidationRequest
    {
        public string OTP { get; set; }
        public string cardno { get; set; }
        public string expiryDt { get; set; }
    }
}
