/*
 * Carries the amount, flag and account number used to cancel a cardless cash withdrawal.
 */
namespace ElveTro.Models
{
    public class FSwitchCardLessCashWithdrawlTxnCancelRequest
    {
        public double Amount { get; set; }
        public string Flag { get; set; }
        public string AccountNumber { get; set; }
    }
}
