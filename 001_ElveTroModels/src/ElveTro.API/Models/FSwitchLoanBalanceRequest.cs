/*
 * Carries one account number as a string, unchecked.
 */
namespace ElveTro.Models
{
    public class FSwitchLoanBalanceRequest
    {
        public string AccountNumber { get; set; }
    }
}
