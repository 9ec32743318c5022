/*
 * Asks for a deposit summary by one AccountNumber string.
 */
namespace ElveTro.Models
{
    public class CbsDepositSummaryRequest
    {
        public string AccountNumber { get; set; }
    }
}
