/*
 * Wraps a history reply with an overall code and message, whose entries each carry reference,
 * card, amount, STAN, acquirer, ATM id and location, date, time and response code.
 */
using System.Collections.Generic;

namespace ElveTro.Models.NFSODR
{
    public class GetTransactionHistoryResp
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<ODRResponse> Response { get; set; }
    }
    public class ODRResponse
    {
        public string ReferenceNumber { get; set; }
        public string CardNumber { get; set; }
        /// <summary>
        /// The only decimal here; every other field, including date and time, is a string.
        /// </summary>
        public decimal TransactionAmount { get; set; }
        public string Stan { get; set; }
        public string AcquirerId { get; set; }
        public string AtmId { get; set; }
        public string AtmLocation { get; set; }
        public string TransactionDate { get; set; }
        public string TransactionTime { get; set; }
        public string ResponseCode { get; set; }
    }
}
