/*
 * The request mixes lookup keys with fields for one joint holder (NameType, SrNo, NameTitle,
 * JointHolderName). The response returns a JointHolderNamesDto list.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsGetJointHoldersNameRequest
    {
        public int BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public string MobileNumber { get; set; }
        public int NameType { get; set; }
        public int SrNo { get; set; }
        public string NameTitle { get; set; }
        public string JointHolderName { get; set; }
        public string CustomerNumber { get; set; }

    }
    public class CbsGetJointHoldersNameResponse
    {
        /// <summary>
        /// Both response properties start in lower case, unlike ResponseStatus in most other types;
        /// code that refers to them by name must use this casing.
        /// </summary>
        public List<JointHolderNamesDto> jointHolderNamesDto { get; set; }
        public ResponseStatus responseStatus { get; set; }
    }
}
