/*
 * One statement line with an int SrNo and string fields for date, particulars, the DrCr marker,
 * amount, balance, instrument, cheque and mode; none are parsed here.
 */
namespace ElveTro.Models
{
    public class EStmtTransaction
    {
        public int SrNo { get; set; }
        public string EntryDate { get; set; }
        public string Particular { get; set; }
        public string DrCr { get; set; }
        public string Amount { get; set; }
        public string Balance { get; set; }
        public string InstrNo { get; set; }
        public string ValueDate { get; set; }
        public string TimeStamp { get; set; }
        public string ChqNo { get; set; }
        public string Mode { get; set; }
    }
}
