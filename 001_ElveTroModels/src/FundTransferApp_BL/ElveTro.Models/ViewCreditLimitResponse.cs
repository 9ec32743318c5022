/*
 * Returns available limit, total limit and balance as doubles, plus a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class ViewCreditLimitResponse
    {
        public double AvailableLimit { get; set; }
        public double TotalLimit { get; set; }
        public double Balance { get; set; }
        public ResponseStatus ResponseStatus { get; set; }

    }
}
