/*
 * The request gives LbrCode, AccountNo, an int Type and ReferenceNo; the response returns a
 * NachDto list named NachDtos with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsNACHCancelRequest
    {
        public int LbrCode { get; set; }
        public string AccountNo { get; set; }
        public int Type { get; set; }
        public string ReferenceNo { get; set; }
    }
    public class CbsNACHCancelResponse
    {
        public List<NachDto> NachDtos { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
