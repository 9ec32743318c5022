/*
 * Bundles a mobile number, text message and IMEI as plain strings for a card validation call.
 */
namespace ElveTro.Models
{
    public class CardValidationRequest
    {
        public string MobileNumber { get; set; }
        public string TextMessage { get; set; }
        public string IMEI { get; set; }
    }
}
