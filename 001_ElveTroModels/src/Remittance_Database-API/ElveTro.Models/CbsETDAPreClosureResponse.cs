/*
 * Returns pre-closure figures for an account as strings: closingBalance, ClosingIntAmt, the tax
 * amounts, Orgintrate and PreClsIntRate. It also carries a RefNo and a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsETDAPreClosureResponse
    {
        public string AccountNo { get; set; }
        public string RefNo { get; set; }
        public string closingBalance { get; set; }
        public string ClosingIntAmt { get; set; }
        public string TaxDeduction { get; set; }
        public string TaxAlreadyDeduct { get; set; }
        public string Orgintrate { get; set; }
        public string PreClsIntRate { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
