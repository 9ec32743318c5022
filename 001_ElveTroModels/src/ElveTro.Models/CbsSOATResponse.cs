/*
 * Declares CbsOtpGenerationResponse, which pairs an otp string with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsOtpGenerationResponse
    {
        public string otp { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
