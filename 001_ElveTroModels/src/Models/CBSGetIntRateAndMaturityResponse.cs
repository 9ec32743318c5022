/*
 * A flat response whose responseCode, responseMessage, response text, maturity value, rate,
 * maturity date and interest amount are all strings, with no ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CBSGetIntRateAndMaturityResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public string response { get; set; }
        public string maturityValue { get; set; }
        public string rateOfInterest { get; set; }
        public string maturityDate { get; set; }
        public string InterestAmount { get; set; }
    }
}
