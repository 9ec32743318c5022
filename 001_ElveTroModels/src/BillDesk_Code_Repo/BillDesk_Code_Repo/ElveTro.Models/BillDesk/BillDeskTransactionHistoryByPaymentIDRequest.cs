/*
 * Request for one transaction, keyed by transaction id and customer number.
 */
namespace ElveTro.Models.BillDesk
{
    public class BillDeskTransactionHistoryByPaymentIDRequest
    {
        public string TransactionId { get; set; }
        public string CustNo { get; set; }

    }
}
