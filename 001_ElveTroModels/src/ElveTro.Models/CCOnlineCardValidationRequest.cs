/*
 * Collects the mobile number, card number, expiry date, Cvv, record count and account list for an
 * online card validation.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CCOnlineCardValidationRequest
    {
        public string MobileNumber { get; set; }
        public string CardNumber { get; set; }
        public string ExipryDate { get; set; }
        /// <summary>
        /// Starts as "NA" rather than null, so a request built without a Cvv still sends that text.
        /// </summary>
        public string Cvv { get; set; } = "NA";
        public string noofrecords { get; set; }
        public List<AccountList> accountDetails { get; set; }
    }
}
