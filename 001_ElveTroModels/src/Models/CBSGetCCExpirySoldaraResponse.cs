/*
 * The request takes only CustNo; the response returns a GetCCExpiry list with a ResponseStatus,
 * and the list stays null when unset.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsGetCCExpirySoldaraRequest
    {
        public string CustNo { get; set; }
    }
    public class CbsGetCCExpirySoldaraResponse
    {
        public List<GetCCExpiry> GetCCExpiry { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
