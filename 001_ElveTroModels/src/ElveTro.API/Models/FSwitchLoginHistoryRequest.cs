/*
 * Login history query by request type, customer or mobile number and a date range, all as strings.
 */
namespace ElveTro.Models
{
    public class FSwitchLoginHistoryRequest
    {
        public string RequestType { get; set; }
        public string CustNo { get; set; }
        public string MobNo { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
