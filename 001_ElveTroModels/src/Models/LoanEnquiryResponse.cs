/*
 * Loan shapes: an enquiry response with a status and an application number, a wide loan account
 * record, and a loan product with limits and a rate. LoanRecordList holds several figures twice,
 * once as a double and once as a string. These pairs are independent properties, and nothing here
 * keeps them in step.
 */
namespace ElveTro.Models
{
    public class LoanEnquiryResponse
    {
        public  ResponseStatus ResponseStatus { get; set; }
        public string AppNo { get; set; }

    }


    public class LoanRecordList
    {
        public string CustomerId { get; set; }
        public string AccountHolderName { get; set; }
        public string SanctionDate { get; set; }
        public string LoanPeriod { get; set; }
        public string LastPaymentDate { get; set; }
        public string LastPaymentAmount { get; set; }
        public string NextEmiDate { get; set; }
        public string NextEmiAmount { get; set; }
        public string accountType { get; set; }
        public string BrchCd { get; set; }
        public string BranchName { get; set; }
        public string AccNo { get; set; }
        /// <summary>
        /// AccNo, digit15AccNo and AccNo32Dig are separate strings, and none is derived from
        /// another here.
        /// </summary>
        public string digit15AccNo { get; set; }
        /// <summary>
        /// These double amounts have string twins further down (principleAmount, sanctionLimit,
        /// DisburstAmount, emiAmountField, outstandingBalanceAmount, overDueAmount) that are set
        /// separately. Reading one form does not reflect a value written only to the other.
        /// </summary>
        public double PricplAmt { get; set; }
        public double SationLimit { get; set; }
        public double DisburseAmount { get; set; }
        public double EMIAmount { get; set; }
        public double OutStandingBal { get; set; }
        public double RateOfInterest { get; set; }
        public double OverdueAmt { get; set; }
        public string ExpiraryDate { get; set; }
        public string MaturityValue { get; set; }
        public string MaturityDate { get; set; }
        public string principleAmount { get; set; }
        public string sanctionLimit { get; set; }
        public string  DisburstAmount { get; set; }
        public string emiAmountField { get; set; }
        public string  outstandingBalanceAmount { get; set; }
        public string overDueAmount { get; set; }
        /// <summary>
        /// InterestOutstandingBalance has no string twin, unlike the other balances.
        /// </summary>
        public double InterestOutstandingBalance{ get; set; }
        public string PrdDisc { get; set; }
        public string AccOpeningDate { get; set; }
        public string LoanPeriodMonths { get; set; }
        public string LoanProductCode { get; set; }
        public string JointHolder1 { get; set; }
        public string JointHolder2 { get; set; }
        public string JointHolder3 { get; set; }
        public string Currency { get; set; }
        public string LedgerBalance { get; set; }
        public string ModeOfOp { get; set; }
        public string AccNo32Dig { get; set; }
        public string DisburseDate { get; set; }

    }

    public class LoanType
    {
        public string ProductCode { get; set; }
        public string ProductDesc { get; set; }
        public string MinLimit { get; set; }
        public string MaxLimit { get; set; }
        /// <summary>
        /// MinLimit, MaxLimit and ROI are strings, so comparing an amount against them needs
        /// parsing first.
        /// </summary>
        public string ROI { get; set; }   

    }

    

}
