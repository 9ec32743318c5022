/*
 * Pairs a biller id with its payment amount exactness string.
 */
namespace ElveTro.Models
{
    public class PaymentExactnessByBillerIdDto
    {
        public string BillerId { get; set; }
        public string PaymentAmtExactness { get; set; }
    }
}
