/*
 * Response pairing a ResponseStatus with a list of CustomerDetails records.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchOnlineCardValidationResponse
    {
        public ResponseStatus responseStatus { get; set; }
        public List<CustomerDetails> CustomerDetails { get; set; }
    }
}
