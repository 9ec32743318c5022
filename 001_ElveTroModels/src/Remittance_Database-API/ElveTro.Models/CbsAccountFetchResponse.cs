/*
 * Returns the fetched accounts as a FetchAccountList list next to a ResponseStatus; the list stays
 * null unless assigned.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsAccountFetchResponse
    {
        public List<FetchAccountList> Accounts { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
