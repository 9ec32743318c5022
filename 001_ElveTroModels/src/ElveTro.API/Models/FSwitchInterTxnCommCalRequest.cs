/*
 * Carries an amount, type and account number, all as strings, unchecked.
 */
namespace ElveTro.Models
{
    public class FSwitchInterTxnCommCalRequest
    {
        public string Amount { get; set; }
        public string RemType { get; set; }
        public string AccountNo { get; set; }
    }
}
