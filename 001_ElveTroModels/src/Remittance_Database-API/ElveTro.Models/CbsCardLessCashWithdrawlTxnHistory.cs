/*
 * Asks for cardless withdrawal history by mobile number only.
 */
namespace ElveTro.Models
{
    public class CbsCardlessCashWithdrawlTxnHistoryRequest
    {
        public string MobileNumber { get; set; }
    }
}
