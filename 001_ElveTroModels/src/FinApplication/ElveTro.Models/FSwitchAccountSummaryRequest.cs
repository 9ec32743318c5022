/*
 * Request holding one account number string, AcctNo, and nothing else.
 */
namespace ElveTro.Models
{
    public class FSwitchAccountSummaryRequest
    {
        public string AcctNo { get; set; }
    }
}
