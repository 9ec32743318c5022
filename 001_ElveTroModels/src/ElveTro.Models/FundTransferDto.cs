/*
 * Holds one fund transfer's data: mode, batch and instrument, amount and charge, narrations,
 * source and destination balances, beneficiary details, RRN and set and scroll numbers.
 */
namespace ElveTro.Models
{
    public class FundTransferDto
    {
        /// <summary>
        /// Acquirerid starts as "IMPS" unless a caller sets another value.
        /// </summary>
        public string Acquirerid { get; set; } = "IMPS";
        public string FundTrfMode { get; set; }
        public string Batchcode { get; set; }
        public string InstType { get; set; }
        public string InstNo { get; set; }
        public double TrnAmt { get; set; }
        public string DrNarration { get; set; }
        public string CrNarration { get; set; }
        public double SrcClrBlc { get; set; }
        public double SrcTotalBlc { get; set; }
        public double DstClrBlc { get; set; }
        public double DestTotalBlc { get; set; }
        public string Ifsccode { get; set; }
        public string CustName { get; set; }
        public string IncExc { get; set; }
        public string RRN { get; set; }
        public double ChgAmt { get; set; }
        public string SetNo { get; set; }
        public string ScrollNo { get; set; }
        public string AcctStatus { get; set; }
        public string BenfMobileNo { get; set; }
        public double AvailableBalnace { get; set; }
    }
}
