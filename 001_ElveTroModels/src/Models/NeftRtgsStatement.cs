/*
 * One transfer statement line: a double amount, and beneficiary account, IFSC, status, date,
 * transaction number, type and UTR as strings.
 */
namespace ElveTro.Models
{
    public class NeftRtgsStatement
    {
        public double Amount { get; set; }
        public string BenefAccountNumber { get; set; }
        public string BenefIfscCode { get; set; }
        public string Status { get; set; }
        public string TransactionDate { get; set; }
        public string TransactionNumber { get; set; }
        public string TransactionType { get; set; }
        public string UtrNumber { get; set; }
    }

}
