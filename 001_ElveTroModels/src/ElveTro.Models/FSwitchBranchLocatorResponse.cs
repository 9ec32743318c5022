/*
 * Returns the branches found for a pincode, along with the response status.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchBranchLocatorResponse
    {
        public List<Branch> Branch { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
