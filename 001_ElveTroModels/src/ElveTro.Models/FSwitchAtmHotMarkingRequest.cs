/*
 * Data carrier for marking an ATM card hot (blocked). It holds the card number and expiry, the
 * requested status, the customer number, the Enid value and the two secrets sent with the call,
 * Tpin and OTP. It implements IValidate so it can pass through the same validation step as other
 * requests.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchAtmHotMarkingRequest : IValidate
    {
        public string CardNo { get; set; }
        public string Status { get; set; }
        public string Tpin { get; set; }
        public string CustNo { get; set; }
        public string Enid { get; set; }
        public string OTP { get; set; }
        public string ExpDate { get; set; }

        // sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            return validate;
        }
    }
}
