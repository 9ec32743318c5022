/*
 * Mini statement request naming an account number and a branch code.
 */
namespace ElveTro.Models
{
    public class MemberMiniStatementRequest
    {
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
    }
}
