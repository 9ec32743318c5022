/*
 * Carries biller id, payment channel, payment mode, Mti and amount, all as strings, for a fee
 * calculation request.
 */
namespace PrineRo.Models
{
    public class CalculateConviFee
    {
        public string BillerId { get; set; }
        public string PaymentChannel { get; set; }
        public string PaymentMode { get; set; }
        public string Mti { get; set; }
        public string Amount { get; set; }
    }
}
