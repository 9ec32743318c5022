/*
 * Holds account details like FSwitchValidationAccountDetails. It adds a corporate mobile number,
 * signatory name and user name, and it lacks IFSC, AcctType, mode of operation and customer name.
 */
namespace ElveTro.Models
{
    public class FSwitchValidationIBAccountDetails
    {
        public string PrimaryFlag { get; set; }
        public int BranchCode { get; set; }
        public string BranchName { get; set; }
        public string PrdAcctId15Digit { get; set; }
        public string PrdAcctIdShort { get; set; }
        public string PrdAcctId32Digit { get; set; }
        public string Masked15DigAccNo { get; set; }
        public string Mmid { get; set; }
        public string AcctCode { get; set; }
        public string AccountType { get; set; }
        public string AccLimit { get; set; }
        public string MaxLimit { get; set; }
        /// <summary>
        /// As in the other validation account type, NeftRtgsLimit is numeric here, while AccLimit
        /// and MaxLimit stay strings.
        /// </summary>
        public double NeftRtgsLimit { get; set; }
        public string Channel { get; set; }
        public string CorporateCustNo { get; set; }
        public string CorporateMobileNo { get; set; }
        public string CorporateName { get; set; }
        public string SignatoryName { get; set; }
        public string AcctID { get; set; }
        public string ProductCode { get; set; }
        public string CustNo { get; set; }
        public string Status { get; set; }
        public string UserName { get; set; }
        public string MakerChecker { get; set; }
    }
}
