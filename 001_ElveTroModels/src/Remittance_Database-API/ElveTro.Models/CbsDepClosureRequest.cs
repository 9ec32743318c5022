/*
 * Names a deposit account, branch and RequestType string for a closure call.
 */
namespace ElveTro.Models
{
    public class CbsDepClosureRequest
    {
        public string RequestType { get; set; }
        public string DepositAcctNo { get; set; }
        public string BranchCode { get; set; }
    }
}
