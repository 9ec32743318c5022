/*
 * The request is keyed by CustNo and MobileNumber; the response returns an OfflineFetchDetails
 * list under the lower-case name fetchdetails, with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsOfflineFetchDataRequest
    {
        public string CustNo { get; set; }
        public string MobileNumber { get; set; }
    }
    public class CbsOfflineFetchDataResponse
    {
        public List<OfflineFetchDetails> fetchdetails { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
