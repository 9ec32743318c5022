/*
 * Returns a list of Account entries together with a response status.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class GetAccountDetailsResponse
    {
        public List<Account> Accounts { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
