/*
 * Asks for an account summary by a single AcctNo string.
 */
namespace ElveTro.Models
{
    public class CbsAccountSummaryRequest
    {
        public string AcctNo { get; set; }
    }
}
