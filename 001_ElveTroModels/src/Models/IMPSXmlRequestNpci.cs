/*
 * Aggregates a payment request from its identifiers, note and type and the nested payer, payee and
 * transaction objects defined alongside. It also holds lists of credential and payee details, an
 * amount kept as a string, and two flags. Nested objects and lists stay null unless a caller sets
 * them.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class IMPSXmlRequestNpci
    {
        public string TransactionId { get; set; }
        public string MessageId { get; set; }
        public string Note { get; set; }
        public string TransactionType { get; set; }
        public PayerDetails PayerDetails { get; set; }
        public PayerDeviceDetails PayerDeviceDetails { get; set; }
        public PayerAccountDetails PayerAccountDetails { get; set; }
        public PaymentTxn PaymentTxn { get; set; }
        public List<CredDetail> CredDetails { get; set; }
        public List<PayeeDetail> PayeeDetails { get; set; }
        public PayeeAccountDetails PayeeAccountDetails { get; set; }
        public string Amount { get; set; }
        public bool IsCollectAccepted { get; set; }
        public bool IsPreApproved { get; set; }
    }
}
