/*
 * The request takes only AccountNumber; the response returns Balance as a string, not a number,
 * with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsLoanBalanceRequest
    {
        public string AccountNumber { get; set; }
    }
    public class CbsLoanBalanceResponse
    {
        public string Balance { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
