/*
 * Nine upper-case string properties, such as MOBILE, LOCATION, APP, CAPABILITY and GEOCODE, with
 * no defaults.
 */
namespace ElveTro.Models
{
    public class PayerDeviceDetails
    {
        public string MOBILE { get; set; }
        public string LOCATION { get; set; }
        public string IP { get; set; }
        public string TYPE { get; set; }
        public string ID { get; set; }
        public string OS { get; set; }
        public string APP { get; set; }
        public string CAPABILITY { get; set; }
        public string GEOCODE { get; set; }
    }
}
