/*
 * Broad customer record combining account, address, contact, identity, login and branch fields.
 * Every property except BranchCode is a string, so dates and flags such as primaryYN and
 * isCorporate are carried as raw text that callers must interpret.
 */
namespace ElveTro.Models
{
    public class CustomerDetails
    {
        public string AccountNo { get; set; }

        /// <summary>
        /// Defaults to 0 when the source omits it, unlike the string fields, which stay null.
        /// </summary>
        public int BranchCode { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Address3 { get; set; }

        public string CustNo { get; set; }

        public string CustName { get; set; }

        public string primaryYN { get; set; }

        /// <summary>
        /// Kept alongside AccountNo rather than derived from it, so both need updating when the
        /// account changes.
        /// </summary>
        public string AccountNo15Dig { get; set; }

        public string City { get; set; }

        public string PinCode { get; set; }

        public string State { get; set; }

        public string Country { get; set; }

        public string Email { get; set; }

        public string panNo { get; set; }

        public string Mobile { get; set; }

        public string Telephone { get; set; }

        public string IFSCode { get; set; }

        public string AccountType { get; set; }

        public string UserName { get; set; }

        public string UserStatus { get; set; }

        public string modeofopr { get; set; }

        public string BranchName { get; set; }

        /// <summary>
        /// These dates are strings, and no format is enforced here.
        /// </summary>
        public string FromDate { get; set; }

        public string ToDate { get; set; }

        public string RegDate { get; set; }

        public string ProductCode { get; set; }

        public string RegisterThrough { get; set; }

        public string isCorporate { get; set; }

        public string AadharNo { get; set; }
        public string CkycNo { get; set; }

        public string DOB { get; set; }
        public string ATMNo { get; set; }
        public string RelOff { get; set; }
        public string StatusUser { get; set; }

        public string pintrack { get; set; }

        public string track { get; set; }

    }
}
