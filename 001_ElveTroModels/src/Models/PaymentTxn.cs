/*
 * Transaction context holding initiation mode and purpose strings.
 */
namespace ElveTro.Models
{
    public class PaymentTxn
    {
        public string InitiationMode { get; set; }
        public string Purpose { get; set; }
    }
}
