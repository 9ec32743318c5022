/*
 * Groups a mobile number, card number, status, Enid, OTP and expiry with the holder's accounts for
 * a hot-marking request.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CCAtmHotMarkingRequest
    {
        public string MobileNumber { get; set; }
        public string CardNo { get; set; }
        public string Status { get; set; }
        public string Enid { get; set; }
        public string OTP { get; set; }
        public string ExpDate { get; set; }
        /// <summary>
        /// Null unless the caller sets it.
        /// </summary>
        public List<CCAccountDetails> AccountDetails { get; set; }
    }
}
