/*
 * An empty request type for cardless withdrawal history, with no properties.
 */
namespace ElveTro.Models
{
    public class FSwitchCardLessCashWithdrawlTxnHistoryRequest
    {
    }
}
