/*
 * Returns the available limit, total limit and balance as doubles with a ResponseStatus; unset
 * values read 0.
 */
namespace ElveTro.Models
{
    public class CbsViewCreditLimitResponse
    {
        public double AvailableLimit { get; set; }
        public double TotalLimit { get; set; }
        public double Balance { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
