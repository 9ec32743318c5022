/*
 * Bundles the fields for updating a card in one request: mobile number, enrollment, status,
 * expiry, offset and OTP, per-channel statuses and limits for domestic and international use, and
 * the linked accounts. The status and limit names match those on CCCardDetails, so values read
 * from that type can be copied across field by field.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CCUpdateAllCardDetailsRequest
    {
        public string MobileNumber { get; set; }
        public string EnrollmentId { get; set; }
        public string MaxLimit { get; set; }
        public string Status { get; set; }
        public string CardNo { get; set; }
        public string ExpDt { get; set; }
        public string COffSet { get; set; }
        public string OTP { get; set; }
        public string ATMStatus { get; set; }
        public string POSStatus { get; set; }
        public string ECOMStatus { get; set; }
        /// <summary>
        /// Limits are strings here, as they are on CCCardDetails.
        /// </summary>
        public string ATMLimit { get; set; }
        public string POSLimit { get; set; }
        public string ECOMLimit { get; set; }
        public string IntAction { get; set; }
        /// <summary>
        /// An int like CCCardDetails.LbrCode; it defaults to 0.
        /// </summary>
        public int LbrCode { get; set; }
        public string PrdAccountNumber { get; set; }
        public string ContactlessLimit { get; set; }
        public string ContactlessStatus { get; set; }
        public string IntlATMStatus { get; set; }
        public string IntlPOSStatus { get; set; }
        public string IntlECOMStatus { get; set; }
        public string IntlContactlessStatus { get; set; }
        public List<CCAccountDetails> AccountDetails { get; set; }
    }
}
