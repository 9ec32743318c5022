/*
 * Pairs an AccountBalanceDto result with a ResponseStatus; either can be left null.
 */
namespace ElveTro.Models
{
    public class CbsBalanceEnquiryResponse
    {
        public AccountBalanceDto AccountBalanceDto { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
