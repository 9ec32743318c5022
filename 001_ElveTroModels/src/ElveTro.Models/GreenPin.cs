/*
 * Carries a PIN request: card number, new PIN, CVV and expiry date, plus request type, OTP and the
 * account, email and mobile used alongside them.
 */
namespace ElveTro.Models
{
    public class FSwitchGreenPinRequest
    {
        public string cardNo { get; set; }

        public string newPin { get; set; }

        public string CVV { get; set; }

        public string expiryDt { get; set; }

        public string RequestType { get; set; }

        public string OTP { get; set; }

        public string AccountNumber { get; set; }

        public string EmailId { get; set; }

        public string MobileNumber { get; set; }
    }
}
