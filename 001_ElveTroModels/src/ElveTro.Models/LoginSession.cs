/*
 * Holds a login session record and the request used to start one by mobile number; both share the
 * ver, txnid and timestamp fields.
 */
namespace ElveTro.Models
{
    public class LoginSession
    {
        public string _id { get; set; }
        public string ver { get; set; }
        public string txnid { get; set; }
        public string timestamp { get; set; }
        public string userid { get; set; }
        public string loginSessionId { get; set; }
        public string loginSessionExpiry { get; set; }
        /// <summary>
        /// A new session reports "Active" until a caller assigns another status, and its expiry
        /// stays a raw string.
        /// </summary>
        public string loginSessionStatus { get; set; } = "Active";
        public string FetchDataTime { get; set; }
        public string FetchDetailTime { get; set; }
    }
    public class LoginSessionRequest
    {
        public string ver { get; set; }
        public string txnid { get; set; }
        public string timestamp { get; set; }
        public string MobileNo { get; set; }
    }
}
