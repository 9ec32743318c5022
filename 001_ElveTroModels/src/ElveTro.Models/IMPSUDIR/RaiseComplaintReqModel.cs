/*
 * Describes a complaint raised against a transaction, with the original ids, the adjustment flag,
 * code and amount, and account or beneficiary mobile and MMID details.
 */
using System;

namespace ElveTro.Models.IMPSUDIR
{
    public class RaiseComplaintReq
    {
        public string TransactionId { get; set; }
        public string MessageId { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime TransactionDate { get; set; }
        public string CustomerRefNo { get; set; }
        public string AdjFlag { get; set; }
        public string AdjCode { get; set; }
        public string AdjAmount { get; set; }
        public string IfscCode { get; set; }
        public string AccountNumber { get; set; }
        public string OrgTransType { get; set; }
        public string AcquirerId { get; set; }
        public string OrgAmount { get; set; }
        public string BenefMmid { get; set; }
        public string BenefMobileNumber { get; set; }
    }
}
