/*
 * Wraps one Account for a credit limit lookup.
 */
namespace ElveTro.Models
{
    public class ViewCreditLimitRequest
    {
        public Account Account { get; set; }
    }
}
