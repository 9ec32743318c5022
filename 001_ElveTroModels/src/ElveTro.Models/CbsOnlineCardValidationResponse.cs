/*
 * Returns the customer's AccountList entries with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsOnlineCardValidationResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<AccountList> Accountdetails { get; set; }
    }
}
