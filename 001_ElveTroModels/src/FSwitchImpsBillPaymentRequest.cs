/*
 * Holds from and to LbrCode and PrdAcctId pairs, VcrAmt, Narration and RRN for a bill payment, all
 * as strings.
 */
namespace ElveTro.Models
{
    public class FSwitchImpsBillPaymentRequest
    {
        public string FromLbrCode { get; set; }
        public string FromPrdAcctId { get; set; }
        public string ToLbrCode { get; set; }
        public string ToPrdAcctId { get; set; }
        public string VcrAmt { get; set; }
        public string Narration { get; set; }
        public string RRN { get; set; }
    }
}
