/*
 * Wraps only a ResponseStatus for the cancellation reply.
 */
namespace ElveTro.Models
{
    public class CbsCardLessCashWithdrawlTxnCancelResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }

}
