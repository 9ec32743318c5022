/*
 * Carries a card number, an InFunction string and six daily limits. The limits cover ATM, POS and
 * Ecom, each in Dom and Int variants, and every limit is a string the receiver must parse.
 */
namespace ElveTro.Models
{
    public class CbsEUChangeLimitRequest
    {
        public string CardNo { get; set; }
        public string InFunction { get; set; }
        public string IndailyAtmDomLimit { get; set; }
        public string IndailyAtmIntLimit { get; set; }
        public string IndailyPosDomLimit { get; set; }
        public string IndailyPosIntLimit { get; set; }
        public string IndailyEcomDomLimit { get; set; }
        public string IndailyEcomIntLimit { get; set; }
    }
}
