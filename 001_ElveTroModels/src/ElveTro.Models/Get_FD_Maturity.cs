/*
 * Holds two requests: one naming a product code and account for an interest-rate lookup, and one
 * adding amount, tenure in months and days and interest frequency, all as strings.
 */
namespace ElveTro.Models
{
    public class FSwitchGetFdIntRateRequest
    {
        public string ProductCode { get; set; }

        public string AccountNo { get; set; }
    }
    public class FSwitchGetIntRateAndMaturity
    {
        public string AccountNo { get; set; }

        public string ProductCode { get; set; }
        public string Amount { get; set; }
        public string TenureInMonths { get; set; }

        public string TenureInDays { get; set; }

        public string intFreq { get; set; }
    }
}
