/*
 * Groups per-request header values as plain strings: device, mobile, location, network address,
 * token, flag and channel. Nothing here parses or checks them.
 */
namespace ElveTro.Models
{
    public class FSwitchInputHeaders
    {
        public string DeviceID { get; set; }
        public string MobileNo { get; set; }
        public string RequestID { get; set; }
        public string IMEI { get; set; }
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string IPAddress { get; set; }
        public string JwtToken { get; set; }
        public string EncFlag { get; set; }
        public string ChannelID { get; set; }
    }
}
