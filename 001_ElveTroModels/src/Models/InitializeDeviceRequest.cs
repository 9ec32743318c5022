/*
 * Request holding a device id and an IMEI under lower-case property names.
 */
namespace ElveTro.Models
{
    public class InitializeDeviceRequest
    {
        public string deviceId { get; set; }
        public string imei { get; set; }
    }
}
