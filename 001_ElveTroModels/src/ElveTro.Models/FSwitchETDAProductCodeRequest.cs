/*
 * Looks up a term deposit product code from the customer, TD type, customer type, and a tenure
 * given as separate month, year and day counts.
 */
namespace ElveTro.Models
{
    public class FSwitchETDAProductCodeRequest
    {
        public string CustNo { get; set; }
        public string TDType { get; set; }
        public string CustomerType { get; set; }
        public int TDMonth { get; set; }
        public int TDyear { get; set; }
        public int TDDays { get; set; }
    }
}
