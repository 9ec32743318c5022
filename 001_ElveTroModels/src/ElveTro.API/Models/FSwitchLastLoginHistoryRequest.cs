/*
 * Carries a date range and request type, all as strings.
 */
namespace ElveTro.Models
{
    public class FSwitchLastLoginHistoryRequest
    {
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string ReqType { get; set; }
    }
}
