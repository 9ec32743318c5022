/*
 * Returns AtmLocatorDto entries with a ResponseStatus; the list stays null unless assigned.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsAtmLocatorResponse
    {
        public List<AtmLocatorDto> AtmLocatorDto { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
