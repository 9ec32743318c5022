/*
 * Carries card details with a mobile number and an AccountList collection for card verification.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CardVerificationRequest
    {
        public string MobileNumber { get; set; }
        public string CardNumber { get; set; }
        public string ExipryDate { get; set; }
        /// <summary>
        /// Cvv reads "NA" rather than null when the caller never sets it.
        /// </summary>
        public string Cvv { get; set; } = "NA";
        public List<AccountList> AccountDetails { get; set; }

    }
}
