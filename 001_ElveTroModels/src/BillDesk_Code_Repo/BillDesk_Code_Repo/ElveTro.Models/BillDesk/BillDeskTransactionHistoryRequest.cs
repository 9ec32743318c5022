/*
 * History query filters: transaction, customer and mobile, plus a FromDate/ToDate range held as
 * unchecked strings.
 */
namespace ElveTro.Models.BillDesk
{
    public class BillDeskTransactionHistoryRequest
    {
        public string TransactionId { get; set; }
        public string CustNo { get; set; }
        public string MobileNumber { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
