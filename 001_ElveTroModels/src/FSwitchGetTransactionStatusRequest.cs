/*
 * Requests a transaction status using StatusBy and StatusParameter strings and a from and to date;
 * the response wraps a SendTransactionStatusDto with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchGetTransactionStatusRequest
    {
        public string StatusBy { get; set; }
        public string StatusParameter { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
    public class FSwitchGetTransactionStatusResponse
    {
        public SendTransactionStatusDto SendTransactionStatusDto { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
