/*
 * Carries a card number, expiry date, new PIN value and Cvv, all as plain strings.
 */
namespace ElveTro.Models
{
    public class CCGreenPinRequest
    {
        public string cardNo { get; set; }
        public string expDt { get; set; }
        public string newPin { get; set; }
        public string Cvv { get; set; }
    }
}
