/*
 * Statement request for an account and branch over a date range given as strings, with remarks and
 * a mobile number.
 */
namespace ElveTro.Models
{
    public class PhysicalStmtRequest
    {
        public string BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Remarks { get; set; }
        public string MobileNumber { get; set; }
    }
}
