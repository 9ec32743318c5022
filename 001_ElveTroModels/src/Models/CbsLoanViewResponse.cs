/*
 * The request selects by customer, account, type, ID and an int BranchCode, plus isCorporate. The
 * response wraps CbsLoanViewDto, which pairs CustNo with a LoanRecordList list.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsLoanViewDto
    {
        public List<LoanRecordList> LoanRecordList { get; set; }
        public string CustNo { get; set; }
    }
    public class CbsLoanViewRequest
    {
        public string CustomerNo { get; set; }
        public string AccountNo { get; set; }
        public string AcctType { get; set; }
        public string AcctID { get; set; }
        public int BranchCode { get; set; }
        /// <summary>
        /// isCorporate is a bool and reads false unless set.
        /// </summary>
        public bool isCorporate { get; set; }
    }
    public class CbsLoanViewResponse
    {
        public CbsLoanViewDto CbsLoanViewDto { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
