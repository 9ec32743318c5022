/*
 * Repeats the request fields Cif, CardNo, expiry and Cvv, and adds a mobile number, error code and
 * text, resp and a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsValidateCardResponse
    {
        public string Cif { get; set; }
        public string CardNo { get; set; }
        public string expiry { get; set; }
        public string Cvv { get; set; }
        public string MobileNo { get; set; }
        /// <summary>
        /// The error details are plain strings held beside ResponseStatus.
        /// </summary>
        public string Errorcode { get; set; }
        public string Errordesc { get; set; }
        public string resp { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
