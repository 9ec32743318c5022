/*
 * Flat record of one account and its holder: identity, contact and address fields, branch,
 * product, balance, open date and status. AccountStatus is the only field that is not a string.
 */
namespace ElveTro.Models
{
    public class OfflineFetchDetails
    {
        public string DateOfBirth { get; set; }
        public string ProductDescriptions { get; set; }
        public string ProductCode { get; set; }
        public string UserName { get; set; }
        public string AccountType { get; set; }
        public string IFSCode { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string panNo { get; set; }
        public string Email { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string PinCode { get; set; }
        public string City { get; set; }
        public string PrimaryYN { get; set; }
        public string CustName { get; set; }
        public string CustNo { get; set; }
        public string Address4 { get; set; }
        public string Address3 { get; set; }
        public string Address2 { get; set; }
        public string Address1 { get; set; }
        /// <summary>
        /// BrCd is a string here, unlike the int BranchCode on CCAccountDetails.
        /// </summary>
        public string BrCd { get; set; }
        public string AccountNo { get; set; }
        /// <summary>
        /// AccountNo and AcNo15Dig are separate strings; nothing here derives one from the other.
        /// </summary>
        public string AcNo15Dig { get; set; }
        public string ModeOfOpr { get; set; }
        public string BranchName { get; set; }
        public string AadharNo { get; set; }
        public string RelOff { get; set; }
        public string CkycNo { get; set; }
        public string ATMNo { get; set; }
        public string AcctId { get; set; }
        /// <summary>
        /// Balance and OpenDate are strings, so sums or date comparisons need parsing.
        /// </summary>
        public string Balance { get; set; }
        public string OpenDate { get; set; }
        /// <summary>
        /// An int that reads 0 when unset.
        /// </summary>
        public int AccountStatus { get; set; }
        public string VoterRegNo { get; set; }
        public string BirthPlace { get; set; }
        public string Gender { get; set; }
        public string Nationality { get; set; }
    }
}
