/*
 * Returns a deposit summary with a ResponseStatus. Its rate, balances, deposit and maturity dates,
 * amounts, limit and branch details are all strings.
 */
namespace ElveTro.Models
{
    public class CbsDepositSummaryResponse
    {
        public string AcctNo { get; set; }
        public string Acctype { get; set; }
        public string ModeOfOperation { get; set; }
        public string Roi { get; set; }
        public string Branchcode { get; set; }
        /// <summary>
        /// AvailableBal, PrincipleAmount, Maturityamt, ODLimit and OutstandingBal must be parsed
        /// before any arithmetic or comparison.
        /// </summary>
        public string AvailableBal { get; set; }
        public string DateOfDeposit { get; set; }
        public string Maturitydate { get; set; }
        public string PrincipleAmount { get; set; }
        public string Maturityamt { get; set; }
        public string ODLimit { get; set; }
        public string OutstandingBal { get; set; }
        public string BranchName { get; set; }
        public string IFSCCode { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
