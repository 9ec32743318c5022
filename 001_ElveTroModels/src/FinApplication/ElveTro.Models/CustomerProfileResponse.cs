/*
 * Pairs a ResponseStatus with a list of CustomerProfile entries that stays null unless set.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CustomerProfileResponse
    {
        public ResponseStatus ResponseStatus { get; set; }

        public List<CustomerProfile> CustomerProfileList { get; set; }
    }
}
