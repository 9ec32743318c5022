/*
 * Gathers customer, account, branch, instrument, key, mobile, file name and date fields for a PDF
 * download request.
 */
namespace ElveTro.Models
{
    public class CbsPDFDownloadRequest
    {
        public string customerNo { get; set; }
        public string accountNumber { get; set; }
        /// <summary>
        /// The only int field, so it defaults to 0. The dates are strings whose format is whatever
        /// the caller supplies.
        /// </summary>
        public int BranchCode { get; set; }
        public string InstrNo { get; set; }
        public string key { get; set; }
        public string mobile { get; set; }
        public string fileName { get; set; }
        public string AsOnDate { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
