/*
 * The request is keyed by MobileNo and CustNo; the response returns a ResponseStatus and an
 * AccountList list that stays null if never set.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsGetAccountNoOnMobileRequest
    {
        public string MobileNo { get; set; }
        public string CustNo { get; set; }
    }
    public class CbsGetAccountNoOnMobileResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<AccountList> accountList { get; set; }
    }
}
