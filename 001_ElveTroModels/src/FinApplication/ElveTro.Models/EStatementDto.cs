/*
 * Everything one account statement needs in one object: account and customer identity, branch
 * details, loan figures, period totals, and lists of transactions, joint holders and nominees.
 * Loan figures are doubles, while balances, totals and dates are strings, so the two groups need
 * different handling when formatted or summed. Several address and contact fields start as "NA",
 * so an unfilled value prints as "NA" rather than blank. The rest start null, and the three lists
 * stay null until assigned.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class EStatementDto
    {
        /// <summary>
        /// AccountNumber here and AccountNo15Dig below are kept separately, and nothing derives one
        /// from the other.
        /// </summary>
        public string AccountNumber { get; set; }

        public string IFSCCode { get; set; }
        public string MICRCode { get; set; }
        public string Address { get; set; }
        public string AcountType { get; set; }

        public string OpenDate { get; set; }

        /// <summary>
        /// Opening and closing balances are strings, unlike the double loan amounts further down,
        /// so they must be parsed before any arithmetic.
        /// </summary>
        public string OpeningBalance { get; set; }

        public string ClosingBalance { get; set; }

        public string AccountNo15Dig { get; set; }

        public string Name { get; set; }

        public string AccountStatus { get; set; }

        public string BranchName { get; set; }

        public string DOB { get; set; }

        public string ModeOfOprn { get; set; }

        public string CKycNo { get; set; }

        public string MobileNo { get; set; }

        public string BranchAddress { get; set; }

        public string BranchMobileNo { get; set; }

        public string CustAddress { get; set; }

        public string PinCode { get; set; }

        public string DirectorName { get; set; }

        public string ProprietorName { get; set; }

        public string GuardianName { get; set; }

        public string PartnerName { get; set; }

        public string GSTNo { get; set; }

        public string AcctType { get; set; }

        public string JointHolderName { get; set; }

        public string PanNo { get; set; }

        public string ExpiryDate { get; set; }

        public string EffectiveFromDate { get; set; }

        /// <summary>
        /// DisbursedAmount is a double, paired with a string DisbursedDate.
        /// </summary>
        public double DisbursedAmount { get; set; }

        public string DisbursedDate { get; set; }

        public double InstallmentDate { get; set; }

        public string InstallmentStartDate { get; set; }
        public string SchemeCode { get; set; }

        public double SanctionAmount { get; set; }
        public double InstallmentAmount { get; set; }
        /// <summary>
        /// Principal, charges, interest, NPA interest, unapplied interest and write-off each come
        /// as a Provided, Paid and Outstanding triple. This type stores all three values and
        /// computes none of them.
        /// </summary>
        public double ProvidedPrincipalAmt { get; set; }
        public double PaidPrincipalAmt { get; set; }
        public double OutstandingPrincipalAmt { get; set; }
        public double ProvidedCharges { get; set; }
        public double PaidCharges { get; set; }
        public double OutstandingCharges { get; set; }
        public double ProvidedInterest { get; set; }
        public double PaidInterest { get; set; }
        public double OutstandingInterest { get; set; }
        public double ProvidedNpaInterest { get; set; }
        public double PaidNpaInterest { get; set; }
        public double OutstandingNpaInterest { get; set; }

        public double ProvidedUnAppliedInterest { get; set; }
        public double PaidUnAppliedInterest { get; set; }
        public double OutstandingUnAppliedInterest { get; set; }
        public double ProvidedWriteoffBalance { get; set; }
        public double PaidWriteOffBalance { get; set; }
        public double OutstandingWriteOffBalance { get; set; }
        public string NameTypes { get; set; }
        public string InstallmentFrequency { get; set; }
        /// <summary>
        /// InterestWindow is a bool and CustNo an int, so they default to false and 0 rather than
        /// null.
        /// </summary>
        public bool InterestWindow { get; set; }
        public int CustNo { get; set; }

        public string ROI { get; set; }

        /// <summary>
        /// NoOfEMI defaults to 0 and EMIAmount to 0.0 when not set.
        /// </summary>
        public int NoOfEMI { get; set; }

        public double EMIAmount { get; set; }

        public string NextDueDate { get; set; }
        
        public string City { get; set; }
        
        public string State { get; set; }
        public string Country { get; set; }
        
        public string Mobile { get; set; }
        
        public string Telephone { get; set; }
        
        /// <summary>
        /// AadharNo, Nominee, BaseBranch, Email and Address1 to Address4 default to "NA". A source
        /// that assigns null still overwrites that default.
        /// </summary>
        public string AadharNo { get; set; } = "NA";

        public string Nominee { get; set; } = "NA";

        public string BaseBranch { get; set; } = "NA";

        public string Email { get; set; } = "NA";

        /// <summary>
        /// BranchCode is a string here, unlike the int BranchCode in CustomerDetails.
        /// </summary>
        public string BranchCode { get; set; }

        public string Address1 { get; set; } = "NA";

        public string Address2 { get; set; } = "NA";

        public string Address3 { get; set; } = "NA";

        public string Address4 { get; set; } = "NA";

        public string BranchAddress1 { get; set; }

        public string BranchAddress2 { get; set; }

        public string BranchAddress3 { get; set; }

        public string BranchCity { get; set; }

        public string BranchPincode { get; set; }

        public string BranchState { get; set; }

        public string NEFTRTGSIFSCCode { get; set; }
        /// <summary>
        /// Credit and debit counts and amounts are strings, so a total must be parsed before it can
        /// be compared or added.
        /// </summary>
        public string totalcreditcount { get; set; }
        public string totaldebitcount { get; set; }
        public string totalcreditamount { get; set; }
        public string totaldebitamount { get; set; }

        public string BranchGSTNo { get; set; }
        
        public string LoanTenure { get; set; }

        /// <summary>
        /// These three lists start null, so code that reads them must handle a statement with no
        /// transactions, joint holders or nominees assigned.
        /// </summary>
        public List<EStmtTransaction> EStmtTransactions { get; set; }

        public List<JointHolderNamesDto> jointHolderNamesDto { get; set; }

        public List<NomineeDto> NomineeDto { get; set; }
    }
}
