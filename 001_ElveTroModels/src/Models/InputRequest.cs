/*
 * Input record whose four string properties default to empty strings rather than null.
 */
namespace ElveTro.Models
{
    public class InputRequest
    {
        public string MobileNumber { get; set; } = "";
        public string TextMessage { get; set; } = "";
        public string IMEI { get; set; } = "";
        public string FirstKey { get; set; } = "";

    }
}
