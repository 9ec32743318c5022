/*
 * Selects the card, customer, account, product or enrollment whose overall limit is asked for,
 * along with a transaction type.
 */
namespace ElveTro.Models
{
    public class CCOverallCardLimitRequest
    {
        public string TxnType { get; set; }
        /// <summary>
        /// cardNumber, accountNumber and prdcd start as "NA"; TxnType, CustomerNo and EnrollmentId
        /// start as null. For example, new CCOverallCardLimitRequest { CustomerNo = "x" } still has
        /// cardNumber "NA".
        /// </summary>
        public string cardNumber { get; set; } = "NA";
        public string CustomerNo { get; set; }
        public string accountNumber { get; set; } = "NA";
        public string prdcd { get; set; } = "NA";
        public string EnrollmentId { get; set; }
    }
}
