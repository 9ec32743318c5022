/*
 * Returns DeviceId, ImeiNumber and DeviceBindingGuid together with a mobile number, a message and
 * a message id, all as strings.
 */
namespace ElveTro.Models
{
    public class DeviceRegistrationResponse
    {
        public string MobileNumber { get; set; }
        
        public string Message { get; set; }
        
        public string DeviceId { get; set; }
        
        public string ImeiNumber { get; set; }
        
        public string MessageId { get; set; }

        public string DeviceBindingGuid { get; set; }
    }
}
