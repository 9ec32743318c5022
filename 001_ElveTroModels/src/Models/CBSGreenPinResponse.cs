/*
 * Request and response for card operations, where RequestType is a plain string. The request also
 * carries an OTP, contact details and an AccountList list.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsGreenPinRequest
    {

        /// <summary>
        /// CardNumber with ExipryDate and cardno with expiryDt are independent pairs; setting one
        /// pair leaves the other null.
        /// </summary>
        public string CardNumber { get; set; }
        public string ExipryDate { get; set; }
        public string cardno { get; set; }
        public string expiryDt { get; set; }
        public string CVV { get; set; }
        public string newpin { get; set; }
        public string MobileNumber { get; set; }
        public string RequestType { get; set; }
        public string OTP { get; set; }
        public string EmailId { get; set; }
        public string AccountNumber { get; set; }
        public List<AccountList> accountDetails { get; set; }
    }
    public class CbsGreenPinResponse
    {
        /// <summary>
        /// Result text comes back as MsgNo, msg and resp strings beside the ResponseStatus.
        /// </summary>
        public string cardNo { get; set; }
        public string MsgNo { get; set; }
        public string msg { get; set; }
        public string resp { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
