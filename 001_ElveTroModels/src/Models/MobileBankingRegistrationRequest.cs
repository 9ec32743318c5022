/*
 * Registration request with mobile number, text message and IMEI, which default to null unlike
 * InputRequest. The response holds only a status.
 */
namespace ElveTro.Models
{
    public class MobileBankingRegistrationRequest
    {
        public string MobileNumber { get; set; }
        public string TextMessage { get; set; }
        public string IMEI { get; set; }
    }

    public class MobileBankingRegistrationResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
