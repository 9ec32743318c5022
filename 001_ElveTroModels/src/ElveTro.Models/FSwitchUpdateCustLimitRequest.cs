/*
 * Carries an account's new limit and Tpin. PerTxnLimit starts at 25000 unless a caller sets it.
 */
namespace ElveTro.Models
{
    public class FSwitchUpdateCustLimitRequest
    {
        public double PerTxnLimit { get; set; } = 25000;
        public string AccountNumber { get; set; }
        public double Limit { get; set; }
        public string Tpin { get; set; }
    }
}
