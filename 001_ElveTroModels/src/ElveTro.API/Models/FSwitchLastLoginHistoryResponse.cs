/*
 * Response pairing a list of LastLogin entries with a ResponseStatus object.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchLastLoginHistoryResponse
    {
        public List<LastLogin> lastLoginHis { get; set; }
        public ResponseStatus responseStatus { get; set; }
    }

    /// <summary>
    /// One login entry; the date stays a string, so any date parsing needs doing by the caller.
    /// </summary>
    public class LastLogin
    {
        public string Channel { get; set; }
        public string CustNo { get; set; }
        public string LastLoginDate { get; set; }
    }
}
