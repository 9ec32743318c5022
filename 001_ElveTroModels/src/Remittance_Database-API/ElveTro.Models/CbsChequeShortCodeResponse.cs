/*
 * Returns a ShortCode for an account and cheque number, with a lowercase-named responseStatus.
 */
namespace ElveTro.Models
{
    public class CbsChequeShortCodeResponse
    {
        public string accountNo { get; set; }
        public string chequeNo { get; set; }
        public string ShortCode { get; set; }
        public ResponseStatus responseStatus { get; set; }
    }
}
