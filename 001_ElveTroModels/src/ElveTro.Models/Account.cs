/*
 * Holds one bank account record as a mutable set of public properties with no behaviour of its
 * own; AccountBalanceDto wraps an instance of it.
 */
namespace ElveTro.Models
{
    public class Account
    {
        /// <summary>
        /// Only the first five string properties start as empty strings. Every other string here
        /// starts as null, so new Account() gives AccountNumber == "" but AccountType == null, and
        /// callers must null-check the rest.
        /// </summary>
        public string BranchCode { get; set; } = "";
        public string ProductCode { get; set; } = "";
        public string AccountNumber { get; set; } = "";
        public string AccountNumber15Dig { get; set; } = "";
        public string CustomerNumber { get; set; } = "";
        /// <summary>
        /// AccountStatus and ModuleType are ints and read 0 until assigned, so a stored 0 cannot be
        /// told apart from a value that was never set.
        /// </summary>
        public int AccountStatus { get; set; }
        public string AccountType { get; set; }
        public string CustomerName { get; set; }
        public string CustName { get; set; }
        public string UserName { get; set; }
        public string AcctId { get; set; }
        public string MobileNo { get; set; }
        public string DebitCardNo { get; set; }
        public string CustomerAddress1 { get; set; }
        public string CustomerAddress2 { get; set; }
        public string CustomerAddress3 { get; set; }
        public string EmailId { get; set; }
        public string City { get; set; }
        public int ModuleType { get; set; }
        public string DateOfBirth { get; set; }
        public string Balance { get; set; }
        public string OpenDate { get; set; }
        public string pincode { get; set; }
        public string Country { get; set; }
        public string AadharNo { get; set; }
        public string PanNo { get; set; }
        public string VoterRegNo { get; set; }
        public string BirthPlace { get; set; }
        public string Gender { get; set; }
        public string Nationality { get; set; }
        public string IfsCode { get; set; }
        public string BranchName { get; set; }
        public string primaryYN { get; set; }
        public string CustomerType { get; set; }
        public string MOD { get; set; }
        public string IssueDate { get; set; }
        public string Remarks { get; set; }
    }
}
