/*
 * Pairs the list of CCCardDetails found with the ResponseStatus of the call.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CCGetCardDetailsResopnse
    {
        public List<CCCardDetails> CCCardDetails { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
