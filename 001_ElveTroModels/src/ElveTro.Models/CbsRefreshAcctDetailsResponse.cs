/*
 * Returns a list of AccountDetailsList entries with a records flag, a record count and a
 * ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsRefreshAcctDetailsResponse
    {
        public List<AccountDetailsList> accountDetailsLists { get; set; }
        public string RecordsFlag { get; set; }
        /// <summary>
        /// Set on its own rather than computed from the list.
        /// </summary>
        public int NoofRecords { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
