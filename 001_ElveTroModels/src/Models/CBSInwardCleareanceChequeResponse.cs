/*
 * The request sends BranchCode and AccountNumber as strings; the response returns a Cheque list
 * with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsInwardClrChqRequest
    {
        public string BranchCode { get; set; }
        public string AccountNumber { get; set; }
    }
    public class CbsInwardClrChqResponse
    {
        public List<Cheque> Cheque { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
