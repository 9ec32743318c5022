/*
 * Pairs a biller id with its payment amount exactness value, both as strings.
 */
namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueBBPSGetPaymentAmountExactnessByBillerIdResponse
    {
        public string BillerId { get; set; }
        public string PaymentAmtExactness { get; set; }
    }
}
