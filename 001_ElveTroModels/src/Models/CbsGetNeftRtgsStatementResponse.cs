/*
 * The request is keyed by LbrCode and PrdAcctId. The response class is named
 * CbsGetNeftRtgsStatmentResponse and holds a ResponseStatus plus NeftRtgsStatement rows.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{


    public class CbsGetNeftRtgsStatementRequest
    {
        public int LbrCode { get; set; }
        public string PrdAcctId { get; set; }

    }

    public class CbsGetNeftRtgsStatmentResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<NeftRtgsStatement> NeftRtgsList { get; set; }
    }
}
