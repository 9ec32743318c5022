/*
 * Record of one instrument's branch, account, status, stop, revoke and encashment details. Nearly
 * every value, including amounts and dates, is a string, so callers must parse them before
 * comparing or summing.
 */
namespace ElveTro.Models
{
    public class FateOfChqDto
    {
        /// <summary>
        /// BranchCode and chkissueid are the only int fields, so they default to 0 when unset; the
        /// strings default to null.
        /// </summary>
        public int BranchCode { get; set; }
        public string BranchName { get; set; }
        public string InstrumentType { get; set; }
        public string ProductCode { get; set; }
        public string AccountNumber { get; set; }
        public string InstrumentNo { get; set; }
        /// <summary>
        /// ToinstrumentNo is kept beside InstrumentNo, giving two instrument numbers; nothing here
        /// checks how they relate.
        /// </summary>
        public string ToinstrumentNo { get; set; }
        public string Remark { get; set; }
        public string AlphaCode { get; set; }
        public string InstrumentStatus { get; set; }
        public string InstrumentStatusDescription { get; set; }
        public string InstrumentIssuedToAccount { get; set; }
        public string StopDate { get; set; }
        public string StopTime { get; set; }
        public string RequestDate { get; set; }
        public string StopAmount { get; set; }
        public string RevokeDate { get; set; }
        public string BatchCode { get; set; }
        public string EncashDate { get; set; }
        public string SetNo { get; set; }
        public string Amount { get; set; }
        public string MainScrollNo { get; set; }
        public string Narration { get; set; }
        public string ScrollNo { get; set; }
        public string InstrumentDate { get; set; }
        public string TokenNo { get; set; }
        public string OutputMsg { get; set; }
        public int chkissueid { get; set; }
        public string Personname { get; set; }
        public string AcctIdenttype { get; set; }
        public string AcctID { get; set; }
        public string MICR { get; set; }
    }
}
