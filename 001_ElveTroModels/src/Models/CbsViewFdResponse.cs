/*
 * The request selects by customer, int BranchCode, account, type, ID, currency and isCorporate.
 * The response wraps CbsFDViewDto, which holds CustNo and a RecordList list, with the same layout
 * as the loan view types.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsFDViewDto
    {
        public List<RecordList> RecordLists { get; set; }
        public string CustNo { get; set; }
    }
    public class CbsFDViewRequest
    {
        public string CustomerNumber { get; set; }
        public int BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public string AccountType { get; set; }
        public string AcctID { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// isCorporate reads false unless set, just as in CbsLoanViewRequest.
        /// </summary>
        public bool isCorporate { get; set; }


    }
    public class CbsFDViewResponse
    {
        public CbsFDViewDto CbsFDViewDto { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
