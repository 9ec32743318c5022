/*
 * Response carrying a single device binding GUID string.
 */
namespace ElveTro.Models
{
    public class InitializeDeviceResponse
    {
        public string DeviceBindingGuid { get; set; }
    }
}
