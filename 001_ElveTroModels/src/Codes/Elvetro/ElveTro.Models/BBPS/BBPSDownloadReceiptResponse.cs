/*
 * Carries a receipt download reply: a response code and message, plus a list of receipt entries
 * whose customer, bill, biller and transaction fields are all plain strings.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BBPS
{
    public class BBPSDownloadReceiptResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        /// <summary>
        /// This is null until assigned, so check it before looping over receipts.
        /// </summary>
        public List<DownloadReceipt> downloadReceipts { get; set; }
    }

    public class DownloadReceipt
    {
        public string CustName { get; set; }
        public string Duedt { get; set; }
        public string Billdt { get; set; }
        public string BillNo { get; set; }
        public string BillPeriod { get; set; }
        public string BillerName { get; set; }
        public string BillerCategory { get; set; }
        public string TxnReferenceId { get; set; }
        public string TxnStatus { get; set; }
        public string TS { get; set; }
        public string RefId { get; set; }
    }
}
