/*
 * Pairs an Account with transfer and charge amounts and with source and destination balances, all
 * held as double values.
 */
namespace ElveTro.Models
{
    public class DestFundTransferDto
    {
        public Account account { get; set; }
        public double trnAmt { get; set; }
        public double chgAmt { get; set; }
        public double srcClrBlc { get; set; }
        public double srcTotalBlc { get; set; }
        public double dstClrBlc { get; set; }
        public double destTotalBlc { get; set; }
    }
}
