/*
 * Carries the account number, new limit and Tpin for a NeftRtgs limit change.
 */
namespace ElveTro.Models
{
    public class FSwitchUpdateNeftRtgsLimitRequest
    {
        public string AccountNumber { get; set; }
        public double Limit { get; set; }
        public string Tpin { get; set; }
    }
}
