/*
 * Returns the account limit, maximum limit and a response status after a customer limit update.
 */
namespace ElveTro.Models
{
    public class FSwitchUpdateCustLimitResponse
    {
        public double AcctLimit { get; set; }
        public double MaxLimit { get; set; }
        public ResponseStatus status { get; set; }
    }
}
