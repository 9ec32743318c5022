/*
 * Pairs a payment reference id with a CbsResponse string.
 */
namespace ElveTro.Models
{
    public class ImpsBillPaymentDto
    {

        public string PaymentRefId { get; set; }
        public string CbsResponse { get; set; }
    }
}
