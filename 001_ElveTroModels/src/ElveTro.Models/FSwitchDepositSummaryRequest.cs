/*
 * Holds the account number for a deposit summary.
 */
namespace ElveTro.Models
{
    public class FSwitchDepositSummaryRequest
    {
        public string AccountNumber { get; set; }
    }
}
