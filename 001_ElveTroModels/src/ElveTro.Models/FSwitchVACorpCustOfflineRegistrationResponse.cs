/*
 * Describes a corporate customer returned by offline registration, with its contact, branch,
 * account, address and status data. It nests one SignatoryDetails entry per signatory in a list.
 * Each SignatoryDetails repeats the corporate mobile number, customer number, branch code and both
 * corporate account forms alongside the signatory's own data. A single entry can therefore be read
 * without its parent.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchVACorpCustOfflineRegistrationResponse
    {
        public string CorporateCustNo { get; set; }
        public string CorporateCustomerName { get; set; }
        public string CorporateMobileNo { get; set; }
        public string CorporateAccountNo { get; set; }
        /// <summary>
        /// The short and 15-digit corporate account numbers are separate strings. Nothing here
        /// derives one from the other, so each must be filled on its own.
        /// </summary>
        public string CorporateAccountNo15Digit { get; set; }
        public string CorporateEmailId { get; set; }
        public string CorporateBranchId { get; set; }
        public string CorporateBranchName { get; set; }
        public string RegisterThrough { get; set; }
        public string RegisterDate { get; set; }
        public string UserStatus { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string PanNo { get; set; }
        public string EmailId { get; set; }
        public string track { get; set; }
        public string pintrack { get; set; }
        public string Primary { get; set; }
        public bool isViewOnly { get; set; }
        /// <summary>
        /// This list is null until a caller assigns it, because it has no initializer.
        /// </summary>
        public List<SignatoryDetails> SignatoryDetails {get; set;}
    }
    public class SignatoryDetails
    {
        public string SrNo { get; set; }
        public string Username { get; set; }
        public string CustNo { get; set; }
        public string CustomerName { get; set; }
        public string MobileNo { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string PanNo { get; set; }
        public string EmailId { get; set; }
        public string BranchCode { get; set; }
        public string AccountNo { get; set; }
        public string CorporateMobileNo { get; set; }
        public string CorporateCustNo { get; set; }
        public string CorporateBranchCode { get; set; }
        public string CorporateAccountNo { get; set; }
        public string CorporateAccountNo15Digit { get; set; }
        public string MCFlag { get; set; }
        public string UserStatus { get; set; }
        public string PinType { get; set; }
        /// <summary>
        /// isSigChangePass is a per-signatory flag, separate from the parent's isViewOnly.
        /// </summary>
        public bool isSigChangePass { get; set; }
    }
}
