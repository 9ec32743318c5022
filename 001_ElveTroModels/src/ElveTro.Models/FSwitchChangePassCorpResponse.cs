/*
 * Returns a corporate customer's details after a password change. These include the identity,
 * contact, branch and registration fields, the user status, track and pin-track values, the PIN
 * type and view-only flag, and a marker showing that this was a corporate password change. Primary
 * is a string rather than a bool, so its values are whatever text the producer sends.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchChangePassCorpResponse
    {
        public string CorporateCustNo { get; set; }
        public string CorporateCustomerName { get; set; }
        public string CorporateMobileNo { get; set; }
        public string CorporateAccountNo { get; set; }
        public string CorporateEmailId { get; set; }
        public string CorporateBranchId { get; set; }
        public string CorporateBranchName { get; set; }
        public string RegisterThrough { get; set; }
        public string RegisterDate { get; set; }
        public string UserStatus { get; set; }
        public string track { get; set; }
        public string pintrack { get; set; }
        public string Primary { get; set; }
        public bool isViewOnly { get; set; }
        public string PinType { get; set; }
        public bool isCorpChangePass { get; set; }
        /// <summary>
        /// One entry for each signatory linked to the corporate customer.
        /// </summary>
        public List<SignatoryDetails> SignatoryDetails { get; set; }
    }
}
