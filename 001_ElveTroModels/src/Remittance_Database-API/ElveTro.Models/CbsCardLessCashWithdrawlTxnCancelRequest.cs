/*
 * Identifies a cardless withdrawal to cancel by mobile, branch, account, amount and Flag.
 * BranchCode and Amount read zero if unset.
 */
namespace ElveTro.Models
{
    public class CbsCardLessCashWithdrawlTxnCancelRequest
    {
        public string MobileNumber { get; set; }
        public int BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public double Amount { get; set; }
        public string Flag { get; set; }

    }
}
