/*
 * Carries a branch code, an account number and a date range, all as strings.
 */
namespace ElveTro.Models
{
    public class FSwitchLoanCertificateRequest
    {
        public string BranchCode { get; set; }
        public string AccountNo { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
