/*
 * Carries a mobile number, card number, limit and transaction type, all held as strings.
 */
namespace ElveTro.Models
{
    public class CCValidateCardLimitRequest
    {
        public string MobileNumber { get; set; }
        public string CardLimit { get; set; }
        public string Cardno { get; set; }
        public string TransactionType { get; set; }
    }
}
