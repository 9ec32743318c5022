/*
 * Request carrying a single CustomerNo string and nothing else.
 */
namespace ElveTro.Models
{
    public class FSwicth15GHCertificateRequest
    {
        public string CustomerNo { get; set; }
    }
}
