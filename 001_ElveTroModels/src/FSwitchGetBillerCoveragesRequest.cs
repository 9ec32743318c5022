/*
 * Requests biller coverages by Key; the response returns a Coverage list together with a
 * ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetBillerCoveragesRequest
    {
        public string Key { get; set; }
    }

    public class FSwitchGetBillerCoveragesResponse
    {
        public List<Coverage> Coverages { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
