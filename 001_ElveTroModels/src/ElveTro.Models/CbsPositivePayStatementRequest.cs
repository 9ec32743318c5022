/*
 * Filters a positive pay statement by account, branch, customer, instrument number, amount and
 * date range.
 */
namespace ElveTro.Models
{
    public class CbsPositivePayStatementRequest
    {
        public string AccountNumber { get; set; }
        /// <summary>
        /// The one int field; it defaults to 0.
        /// </summary>
        public int BranchCode { get; set; }
        public string Cif { get; set; }
        public string InstrumentNumberViewhistory { get; set; }
        public string Amountviewhistory { get; set; }
        public string ViewFromDate { get; set; }
        public string ViewToDate { get; set; }
    }
}
