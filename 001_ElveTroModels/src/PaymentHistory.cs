/*
 * One past payment: biller id and name, bill and payment dates, amount and convenience fee,
 * payment mode, transaction reference, reference id, RRN and response code, all as strings that
 * need parsing before sorting or summing.
 */
namespace ElveTro.Models
{
    public class PaymentHistory
    {
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string BillDate { get; set; }
        public string PaymentDate { get; set; }
        public string Amount { get; set; }
        public string ConvFees { get; set; }
        public string PaymentMode { get; set; }
        public string TxnRefId { get; set; }
        public string RefId { get; set; }
        public string Rrn { get; set; }
        public string ResponseCode { get; set; }
    }
}
