/*
 * One cheque record with branch, account, instrument, amount and clearing date. InstrumentType and
 * Status are ints, with StatusDesc and RejectReason kept as text beside them.
 */
namespace ElveTro.Models
{
    public class Cheque
    {
        public int BranchCode { get; set; }
        public string AccountNo { get; set; }
        public int InstrumentType { get; set; }
        public string InstrumentNo { get; set; }
        public string Amount { get; set; }
        public string ClgDate { get; set; }
        public string InstrumentNarration { get; set; }
        public int Status { get; set; }
        public string StatusDesc { get; set; }
        public string RejectReason { get; set; }
    }
}
