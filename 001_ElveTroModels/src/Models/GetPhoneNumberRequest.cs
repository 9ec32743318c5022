/*
 * Request body holding only a device binding GUID string.
 */
namespace ElveTro.Models
{
    public class GetPhoneNumberRequest
    {
        public string DeviceBindingGuid{ get; set; }
    }
}
