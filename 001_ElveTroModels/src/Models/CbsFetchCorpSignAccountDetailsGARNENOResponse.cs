/*
 * The request names a customer by CustNo and MobileNumber, with an Iskyc flag. The response wraps
 * a single CorporateDetails object, which nests an Address, an AuthorisedSignatoryDetail list and
 * a DALLAVEXAccounts list. A caller must go through corporateDetails to reach signatories or
 * account numbers. This response has no ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsFetchCorpSignAccountDetailsGARNENORequest
    {
        public string CustNo { get; set; }
        public string MobileNumber { get; set; }
        /// <summary>
        /// Iskyc is a bool and reads false when unset.
        /// </summary>
        public bool Iskyc { get; set; }
    }
    public class CbsFetchCorpSignAccountDetailsGARNENOResponse
    {
        /// <summary>
        /// corporateDetails can be null, and so can its address and both lists, so callers must
        /// check each level before reading it.
        /// </summary>
        public CorporateDetails corporateDetails { get; set; }
    }

    public class CorporateDetails
    {
        public string corporateName { get; set; }
        public string branchCode { get; set; }
        public string corporateCustNo { get; set; }
        public Address address { get; set; }
        public string contactEmail { get; set; }
        public string contactPhone { get; set; }
        public List<AuthorisedSignatoryDetail> AuthorisedSignatoryDetails { get; set; }
        public List<DALLAVEXAccounts> Accounts { get; set;}

    }

    public class Address
    {
        public string country { get; set; }
        public string city { get; set; }
        public string postalCode { get; set; }
        public string state { get; set; }
        public string line2 { get; set; }
        public string line1 { get; set; }
    }
    public class AuthorisedSignatoryDetail
    {
        public string MobileNo { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// SrNo is a string here, unlike the int SrNo in the nominee and joint-holder types.
        /// </summary>
        public string SrNo { get; set; }
        public string Address2 { get; set; }
        public string CustomerName { get; set; }
        public string Address1 { get; set; }
        public string BranchCode { get; set; }
        public string CustNo { get; set; }
    }

    public class DALLAVEXAccounts
    {
        public string SrNo { get; set; }
        public string CorporateAccountSchmCode { get; set; }
        public string CorporateAccountNo { get; set; }
    }
}
