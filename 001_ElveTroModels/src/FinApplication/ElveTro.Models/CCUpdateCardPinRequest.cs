/*
 * Request holding card fields, the COffSet and POffSet strings, an OTP and a CCAccountDetails list
 * that is null unless assigned.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CCUpdateCardPinRequest
    {
        public string MobileNumber { get; set; }
        public string CardNo { get; set; }
        public string ExpDt { get; set; }
        public string COffSet { get; set; }
        public string POffSet { get; set; }
        public string OTP { get; set; }
        public List<CCAccountDetails> AccountDetails { get; set; }
    }
}
