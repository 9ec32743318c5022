/*
 * Names the account, branch and instrument range to stop, with a remark, leaf count and customer
 * and account identifiers.
 */
namespace ElveTro.Models
{
    public class CbsStopChequeRequest
    {
        public string AccountNumber { get; set; }
        public string InstrumentNo { get; set; }
        /// <summary>
        /// An int; the instrument numbers and NoOfLeaves are strings, and nothing here checks the
        /// range from InstrumentNo to ToInstrumentNo.
        /// </summary>
        public int BranchCode { get; set; }
        public string Remark { get; set; }
        public string NoOfLeaves { get; set; }
        public string AcctID { get; set; }
        public string Custno { get; set; }
        public string AcctType { get; set; }
        public string ToInstrumentNo { get; set; }
    }
}
