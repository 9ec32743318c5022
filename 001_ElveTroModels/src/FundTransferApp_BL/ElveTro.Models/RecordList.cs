/*
 * Holds one account record, with deposit, loan and holder details in a single flat class.
 */
namespace ElveTro.Models
{
    public class RecordList
    {
        public string CustNo { get; set; }
        public string DepositPeriodMonths { get; set; }
        public string DepositPeriodDays { get; set; }
        public string AccountProduct { get; set; }
        public string JointHolder1 { get; set; }
        public string JointHolder2 { get; set; }
        public string JointHolder3 { get; set; }
        public string BrchCd { get; set; }
        public string BranchName { get; set; }
        public string AccNo { get; set; }
        /// <summary>
        /// AccNo, Acc32No and digit15AccNo are three independent account number fields with no link
        /// between them.
        /// </summary>
        public string Acc32No { get; set; }
        /// <summary>
        /// Several amounts exist twice, once as a double and once as a string, for example
        /// PricplAmt and principleAmount, or SationLimit and sanctionLimit. Nothing in this class
        /// keeps a pair in agreement, so code that sets one must also set the other if both are
        /// read.
        /// </summary>
        public double PricplAmt { get; set; }
        public string Currency { get; set; }
        public string DepositAmount { get; set; }
        /// <summary>
        /// RateOfInterest and ROI are separate doubles, and nothing here ties them together.
        /// </summary>
        public double RateOfInterest { get; set; }
        public double MaturityValue { get; set; }
        public string MaturityDate { get; set; }
        public double TDSAmount { get; set; }
        public double SationLimit { get; set; }
        public double DisburseAmount { get; set; }
        public double EMIAmount { get; set; }
        public double OutStandingBal { get; set; }
        public double ROI { get; set; }
        public double OverdueAmt { get; set; }
        public string ReceiptStatus { get; set; }
        public string LongName { get; set; }
        public string OpenDate { get; set; }
        public string accountType { get; set; }
        /// <summary>
        /// String partners of MaturityValue, TDSAmount, SationLimit, DisburseAmount, EMIAmount,
        /// OutStandingBal and OverdueAmt. Each holds whatever text its setter supplied.
        /// </summary>
        public string MaturityValueAmount { get; set; }
        public string tdsAmountValue { get; set; }
        public string principleAmount { get; set; }
        public string sanctionLimit { get; set; }
        public string DisburstAmount { get; set; }
        public string emiAmountField { get; set; }
        public string outstandingBalanceAmount { get; set; }
        public string overDueAmount { get; set; }
        public string digit15AccNo { get; set; }
        public string mainBalance { get; set; }
        public string interestProvisionAmt { get; set; }
        public string interestPaidAmt { get; set; }
        public string principleIntAmt { get; set; }
        public string FDPrdDisc { get; set; }
        public string RepayAccountNo { get; set; }
        public string AutoRenewal { get; set; }
        public string Nominee { get; set; }
        public string ModeOfOp { get; set; }
        public string InstallMentAmt { get; set; }
        public string CurrCode { get; set; }
        public string TDType { get; set; }
        public string NoOfRenewals { get; set; }
        public string WhetherRenewedorNot { get; set; }


    }
}
