/*
 * Pairs a list of Atm entries with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchAllAtmLocatorResponse
    {
        public List<Atm> atms { get; set; }
        
        public ResponseStatus ResponseStatus { get; set; }
    }
}
