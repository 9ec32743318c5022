/*
 * Holds per-channel maximum limits and a card type, all as strings, so comparing them with amounts
 * needs parsing first.
 */
namespace ElveTro.Models
{
    public class CardLimitDto
    {
        public string AtmMaxLimit { get; set; }
        public string POSMaxLimit { get; set; }
        public string EcomMaxLimit { get; set; }
        public string ContactlessMaxLimit { get; set; }
        public string CardType { get; set; }
    }
}
