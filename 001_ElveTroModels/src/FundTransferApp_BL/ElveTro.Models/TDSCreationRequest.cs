/*
 * Carries a mobile number, a text message and an IMEI.
 */
namespace ElveTro.Models
{
    public class TDSCreationRequest
    {
        public string MobileNumber { get; set; }
        public string TextMessage { get; set; }
        public string IMEI { get; set; }
    }
}
