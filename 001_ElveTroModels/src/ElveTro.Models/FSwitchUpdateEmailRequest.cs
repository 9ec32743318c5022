/*
 * Carries a new email address and the request type for an email update.
 */
namespace ElveTro.Models
{
    public class FSwitchUpdateEmailRequest
    {
        public string Email { get; set; }
        public string RequestType { get; set; }
    }
}
