/*
 * Identifies cheques to look up by account, InstrumentNo, NoOfLeaves and TochequeNo. BranchCode is
 * an int that reads zero when unset; the rest are strings.
 */
namespace ElveTro.Models
{
    public class CbsFateOfChequeRequest
    {
        public string AccountNumber { get; set; }
        public string InstrumentNo { get; set; }
        public int BranchCode { get; set; }
        public string NoOfLeaves { get; set; }
        public string AcctID { get; set; }
        public string AcctType { get; set; }
        public string FullName { get; set; }
        public string Custno { get; set; }
        public string prodcode { get; set; }
        public string TochequeNo { get; set; }
    }

}
