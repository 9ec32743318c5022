/*
 * Asks the city master for data by request key and pincode.
 */
namespace ElveTro.Models
{
    public class FSwitchCityMasterRequest
    {
        public string RequestKey { get; set; }
        public string PinCode { get; set; }
    }
}
