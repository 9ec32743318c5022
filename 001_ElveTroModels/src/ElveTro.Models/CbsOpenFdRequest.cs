/*
 * Splits the request into a header holding the mobile number, request type, channel, CIF and RRN,
 * and details holding the product, term, principal amount and accounts, each a separate class.
 */
namespace ElveTro.Models
{
    public class CbsOpenFdRequest
    {
        public header header { get; set; }
        public details details { get; set; }
    }
    /// <summary>
    /// Declared at namespace level, so the lowercase names header and details are taken for the
    /// whole ElveTro.Models namespace.
    /// </summary>
    public class header
    {
        public string mobileNo { get; set; }
        public string RequestType { get; set; }
        public string channelId { get; set; }
        public string CIF { get; set; }
        public string RRN { get; set; }
    }
    public class details
    {
        public string productCode { get; set; }
        /// <summary>
        /// The term is split into separate month and day strings.
        /// </summary>
        public string month { get; set; }
        public string day { get; set; }
        public string principleAmt { get; set; }
        public string accountNo { get; set; }
        public string transferAccountId { get; set; }
    }
}
