/*
 * Identifies a customer by number, account, branch and mobile; any of them can be left null.
 */
namespace ElveTro.Models
{
    public class CbsCustApiDetailsRequest
    {
        public string CustomerNo { get; set; }
        public string AcctNo { get; set; }
        public string BranchCode { get; set; }
        public string MobileNo { get; set; }
    }
}
