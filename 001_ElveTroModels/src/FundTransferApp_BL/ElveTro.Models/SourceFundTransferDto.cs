/*
 * Pairs an Account with a transfer amount and the SrcClrBlc, SrcTotalBlc, DstClrBlc and
 * DestTotalBlc figures, all doubles.
 */
namespace ElveTro.Models
{
    public class SourceFundTransferDto
    {
        public Account account { get; set; }

        public double TrnAmt { get; set; }
        public double SrcClrBlc { get; set; }
        public double SrcTotalBlc { get; set; }
        public double DstClrBlc { get; set; }
        public double DestTotalBlc { get; set; }
    }
}
