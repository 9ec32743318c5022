/*
 * Identifies a transaction whose status is requested, by ids, date, account or beneficiary
 * details, original type, acquirer and amount.
 */
using System;

namespace ElveTro.Models.IMPSUDIR
{
    public class IMPSUDIRRequestTransactionStatusReq
    {
        public string TransactionId { get; set; }
        public string MessageId { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue when not set, since it is not nullable.
        /// </summary>
        public DateTime TransactionDate { get; set; }
        public string CustomerRefNo { get; set; }
        public string IfscCode { get; set; }
        public string AccountNumber { get; set; }
        public string BenefMmid { get; set; }
        public string BenefMobileNumber { get; set; }
        public string OrgTransType { get; set; }
        public string AcquirerId { get; set; }
        public string OrgAmount { get; set; }
    }
}
