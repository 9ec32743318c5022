/*
 * Wraps only a ResponseStatus for the withdrawal reply.
 */
namespace ElveTro.Models
{
    public class CbsCardLessCashWithdrawlResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
