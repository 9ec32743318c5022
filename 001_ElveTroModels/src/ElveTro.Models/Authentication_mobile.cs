/*
 * Holds one branch-token request: customer, mobile and branch identifiers, user codes, and the
 * token with its generation and expiry dates kept as plain strings.
 */
namespace ElveTro.Models
{
    public class FSwitchGetBranchTokenRequest
    {
        public string MobNo { get; set; }

        public string CustNo { get; set; }

        public string track { get; set; }

        public string pintrack { get; set; }

        public string key { get; set; }

        public int PageMode { get; set; }

        public string LBrCode { get; set; }

        public string UserCd1 { get; set; }

        public string longName { get; set; }
        public string status { get; set; }

        public string BranchToken { get; set; }

        public string DateofGen { get; set; }

        public string ExpiryDate { get; set; }
        /// <summary>
        /// Defaults to false when the caller does not set it.
        /// </summary>
        public bool isForgotPassword { get; set; }
    }
}
