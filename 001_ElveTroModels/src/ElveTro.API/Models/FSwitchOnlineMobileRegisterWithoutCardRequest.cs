/*
 * Mobile registration request without a card. It matches the card-based request but adds UserName.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchOnlineMobileRegisterWithoutCardRequest
    {
        public string OTP { get; set; }
        public string RequestType { get; set; }
        public string pintrack { get; set; }
        public string track { get; set; }
        public string PageMode { get; set; }
        public string LBrCode { get; set; }
        public string UserCd { get; set; }
        public string UserName { get; set; }
        public string longName { get; set; }
        public string Pin1 { get; set; }
        public string Pin2 { get; set; }

        /// <summary>
        /// The account rows here are CCAccountDetails rather than CustomerDetails.
        /// </summary>
        public List<CCAccountDetails> CustAccountDetails { get; set; }
    }
}
