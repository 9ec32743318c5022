/*
 * Pairs a list of Branch entries with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchAllBranchLocatorResponse
    {
        public List<Branch> Branch { get; set; }
        
        public ResponseStatus ResponseStatus { get; set; }
    }
}
