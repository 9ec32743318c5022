/*
 * Carries a lookup of consent details by id and a lookup of a consent id by accepted handle and
 * session id.
 */
namespace ElveTro.Models
{
    public class FSwitchGetConsentDetailsUsingIdRequest
    {
        public string consentId { get; set; }

    }
    public class FSwitchGetConsentIdByHandleRequest
    {
        public string AcceptedConsentHandle { get; set; }
        public string SessionId { get; set; }
    }

    public class FSwitchGetConsentIdByHandleResponse
    {
        public string consentId { get; set; }
    }
}
