/*
 * Same two fields as BillDeskTransactionHistoryByPaymentIDRequest: transaction id and customer
 * number.
 */
namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueTransactionHistoryByPaymentIDRequest
    {
        public string TransactionId { get; set; }
        public string CustNo { get; set; }
    }
}
