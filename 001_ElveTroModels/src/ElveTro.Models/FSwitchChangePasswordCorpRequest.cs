/*
 * Request to change a corporate or signatory password. It carries the OTP, the request, pass and
 * page types, branch and user codes, and the corporate identity. Two booleans choose between a
 * corporate change and a signatory change. The request also carries the same account and signatory
 * detail lists that the offline registration request uses.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchChangePasswordCorpRequest
    {
        public string OTP { get; set; }
        public string RequestType { get; set; }
        public string PassType { get; set; }
        public string PageMode { get; set; }
        public string LBrCode { get; set; }
        public string UserCd { get; set; }
        public string longName { get; set; }
        public string CorporateCustNo { get; set; }
        public string CorporateMobileNo { get; set; }
        public bool isCorporateChangePassword { get; set; }
        public bool isSignatoryChangePassword { get; set; }
        public bool isVewOnly { get; set; }

        /// <summary>
        /// These are the account records and the signatory records tied to the corporate customer.
        /// </summary>
        public List<Account> OfflineRegistrationDetails { get; set; }
        public List<SignatoryRegistrationDetails> SignatoryRegistrationDetails { get; set; }

    }
}
