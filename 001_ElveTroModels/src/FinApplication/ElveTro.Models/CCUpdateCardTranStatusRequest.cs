/*
 * Request pairing a Status string with a TranType string, alongside card fields, an OTP and a
 * CCAccountDetails list that defaults to null.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CCUpdateCardTranStatusRequest
    {
        public string MobileNumber { get; set; }
        public string CardNo { get; set; }
        public string ExpDt { get; set; }
        public string COffSet { get; set; }
        public string Status { get; set; }
        public string TranType { get; set; }
        public string OTP { get; set; }
        public List<CCAccountDetails> AccountDetails { get; set; }
    }
}
