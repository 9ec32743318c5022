/*
 * Returns signatory rows for corporate accounts together with a response status. Each
 * SignatoryAccount pairs the corporate customer's contact, address, branch and account data with
 * one signatory's own customer, contact, address, branch and account data. Each row also has a
 * serial number and a signatory type code and description. As a result, the corporate fields
 * repeat on every row that belongs to the same corporate customer.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class GetCorporateAccountSignatoryDetailsResponse
    {
        /// <summary>
        /// This list is null until assigned, because it has no initializer.
        /// </summary>
        public List<SignatoryAccount> Accounts { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
    public class SignatoryAccount
    {
        public string CorporateMobileNo { get; set; }
        public string CorporateCustNo { get; set; }
        public string CorporateCustomerName { get; set; }
        public string CorporateAddress1 { get; set; }
        public string CorporateAddress2 { get; set; }
        public string CorporateAddress3 { get; set; }
        public string CorporateEmailId { get; set; }
        public string CorporateBranchCode { get; set; }
        public string CorporateAccountNo { get; set; }
        public string SignatoryNameType { get; set; }
        public string SignatoryNameDescription { get; set; }
        public string SrNo { get; set; }
        public string SignatoryCustNo { get; set; }
        public string SignatoryCustomerName { get; set; }
        public string SignatoryMobileNo { get; set; }
        public string SignatoryAddress1 { get; set; }
        public string SignatoryAddress2 { get; set; }
        public string SignatoryAddress3 { get; set; }
        public string SignatoryEmailId { get; set; }
        public string SignatoryBranchCode { get; set; }
        public string SignatoryAccountNo { get; set; }
    }
}
