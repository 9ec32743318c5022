/*
 * Holds the result of an offline bill payment with the same string fields as the other
 * BBPSSendBillPayment responses. It holds response code and message, transaction, payment and
 * reference ids, customer and biller data, bill period and dates, channel, mode, status, fees and
 * totals. Amounts and timestamps are plain strings and are not checked here.
 */
using ElveTro.Models.BBPS;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class BBPSSendBillPaymentRequestOfflineResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string TransactionRefId { get; set; }
        public string PaymentRefId { get; set; }
        public string TransactionId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerMobileNo { get; set; }
        public string ConsumerNumber { get; set; }
        public string AgentId { get; set; }
        public string BillerCategory { get; set; }
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string BillNumber { get; set; }
        public string BillPeriod { get; set; }
        public string BillDate { get; set; }
        public string BillDueDate { get; set; }
        public string BillAmount { get; set; }
        public string PaymentChannel { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentStatus { get; set; }
        public string ConvFees { get; set; }
        public string TotalBillAmount { get; set; }
        public string BillPayDateTime { get; set; }
        /// <summary>
        /// Holds BBPS AdditionalInfo entries; no initializer runs, so the list starts null.
        /// </summary>
        public List<AdditionalInfo> CustomerParams { get; set; }
    }
}
