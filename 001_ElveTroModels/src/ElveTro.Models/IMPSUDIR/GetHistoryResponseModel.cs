using System.Collections.Generic;

namespace ElveTro.Models.IMPSUDIR
{
    /// <summary>
    /// Wraps a transaction history reply: an overall response code and message, plus one Response
    /// entry per transaction with its ids, parties, accounts, amount and its own response code.
    /// </summary>
    public class GetIMPSUDIRTranscationHistoryResp
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<Response> Response { get; set; }
    }
    public class Response
    {
        public string TransactionId { get; set; }
        public string MessageId { get; set; }
        public string IfscCode { get; set; }
        public string BenefMmid { get; set; }
        public string BenefMobileNumber { get; set; }
        public string TransactionDate { get; set; }
        public string ReferenceNo { get; set; }
        public string TransactionType { get; set; }
        public string PayerName { get; set; }
        public string PayeeName { get; set; }
        /// <summary>
        /// Amount and TransactionDate are strings, so sorting or summing entries needs parsing
        /// first.
        /// </summary>
        public string Amount { get; set; }
        public string Note { get; set; }
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string PayerAccountNumber { get; set; }
        public string PayeeAccountNumber { get; set; }
    }
}
