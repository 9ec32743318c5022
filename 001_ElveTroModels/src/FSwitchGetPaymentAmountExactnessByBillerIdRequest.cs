/*
 * Asks for a biller's payment amount exactness; the response wraps the biller id and exactness
 * string with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchGetPaymentAmountExactnessByBillerIdRequest
    {
        public string BillerId { get; set; }
    }

    public class FSwitchGetPaymentAmountExactnessByBillerIdResponse
    {
        public PaymentExactnessByBillerIdDto PaymentExactnessByBillerIdDto { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
