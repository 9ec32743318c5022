/*
 * Carries every input of a bill payment debit as strings: amounts and fees, debit and credit
 * accounts, narrations, payment credentials and a remark.
 */
namespace ElveTro.Models.BBPS
{
    public class FSwitchBBPSDebitRequest
    {
        /// <summary>
        /// Amounts and fees are strings, and nothing here checks their format or range.
        /// </summary>
        public string billamt { get; set; }
        public string TransactionId { get; set; }
        public string DebitAcctNo { get; set; }
        public string Convfee { get; set; }
        public string CouConvFees { get; set; }
        public string Narration { get; set; }
        public string BillerName { get; set; }
        public string TPin { get; set; }
        public string MMID { get; set; }
        public string OTP { get; set; }
        public string CreditAcctNo { get; set; }
        public string TxnType { get; set; }
        public string DrNarration { get; set; }
        public string CrNarration { get; set; }
        public string IFSC { get; set; }
        public string Remark { get; set; }
    }
}
