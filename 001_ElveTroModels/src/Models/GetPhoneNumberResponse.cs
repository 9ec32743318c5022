/*
 * Response shape holding a single mobile number string.
 */
namespace ElveTro.Models
{
    public class GetPhoneNumberResponse
    {
        public string MobileNumber { get; set; }
    }
}
