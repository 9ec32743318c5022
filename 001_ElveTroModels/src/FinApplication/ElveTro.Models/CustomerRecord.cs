/*
 * Per-user record tying a mobile number to branch, customer, account, product and session fields.
 * BranchCode, NoOfBadpiNs and ModuleType are ints that default to 0; the rest are strings that
 * default to null.
 */
namespace ElveTro.Models
{
    public class CustomerRecord
    {
        public string MobileNumber { get; set; }

        public string MMID { get; set; }

        /// <summary>
        /// IsBlankMMID is a string flag kept beside MMID, not a bool.
        /// </summary>
        public string IsBlankMMID { get; set; }

        public int BranchCode { get; set; }

        public string CustomerNumber { get; set; }

        public string PrdAcctId { get; set; }

        /// <summary>
        /// Held as an int counter; nothing in this type increments or caps it.
        /// </summary>
        public int NoOfBadpiNs { get; set; }

        public string pin1 { get; set; }

        public string pin2 { get; set; }

        public string Status { get; set; }

        public string PrimaryAccount { get; set; }

        public string LongName { get; set; }

        public string Add1 { get; set; }

        public string Add2 { get; set; }

        public string AcctCode { get; set; }

        /// <summary>
        /// Stored separately from PrdAcctId and ShortAccountNo; no conversion between these account
        /// number forms exists here.
        /// </summary>
        public string PrdAcctId15Digit { get; set; }

        public int ModuleType { get; set; }
        public string ChangePin { get; set; }
        public string MakerChecker { get; set; }

        public string CorporateCustNo { get; set; }

        public string CorporateName { get; set; }

        public string AcctID { get; set; }

        public string AcctType { get; set; }

        public string DebitPrdCd { get; set; }

        public string DebitPrdName { get; set; }

        public string CreditPrdCd { get; set; }

        public string CreditPrdName { get; set; }

        public string Nickname { get; set; }

        public string UserName { get; set; }

        public string SessionId { get; set; }

        public string ShortAccountNo { get; set; }

    }
}
