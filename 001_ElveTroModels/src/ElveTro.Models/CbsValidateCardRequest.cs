/*
 * Sends a customer id, card number, expiry date and Cvv for card validation.
 */
namespace ElveTro.Models
{
    public class CbsValidateCardRequest
    {
        public string Cif { get; set; }
        public string CardNo { get; set; }
        public string expiry { get; set; }
        public string Cvv { get; set; }
    }
}
