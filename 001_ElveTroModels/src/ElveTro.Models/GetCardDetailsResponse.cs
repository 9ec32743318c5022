/*
 * Returns a list of CCCardDetails entries together with a response status.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class GetCardDetailsResponse
    {
        public List<CCCardDetails> CCCardDetails { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
