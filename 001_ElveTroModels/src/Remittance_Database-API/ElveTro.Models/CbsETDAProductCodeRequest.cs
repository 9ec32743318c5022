/*
 * Asks for product codes by CustNo and TDType strings.
 */
namespace ElveTro.Models
{
    public class CbsETDAProductCodeRequest
    {      
        public string  CustNo { get; set; }
        public string TDType { get; set; }
    }
}
