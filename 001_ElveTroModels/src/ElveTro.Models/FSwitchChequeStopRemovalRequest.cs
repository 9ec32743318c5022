/*
 * Names an account and a range of cheque numbers, from and to, for stop-payment removal.
 */
namespace ElveTro.Models
{
    public class FSwitchChequeStopRemovalRequest
    {
        public string AccountNo { get; set; }
        public string FromChequeNo { get; set; }
        public string ToChequeNo { get; set; }
    }
}
