/*
 * Carries the branch code, account number and from and to dates as plain strings for a certificate
 * request.
 */
namespace ElveTro.Models
{
    public class CBSSBACertificateRequest
    {
        public string lbrCode { get; set; }
        public string accountNo { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
    }
}
