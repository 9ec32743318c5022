/*
 * Returns the CCOD account list together with a response status.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class GetCCODAccountsResponse
    {
        public List<Account> Accounts { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
        
    }
}
