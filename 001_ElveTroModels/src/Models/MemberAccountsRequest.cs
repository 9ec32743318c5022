/*
 * Request keyed by a mobile number, and a response pairing a status with a list of member account
 * rows.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class MemberAccountsRequest
    {
        public string MobileNumberMemberAc { get; set; }
    }

    public class MemberAccountsResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<MemberAccountList> MaccountList { get; set; }

    }
}
