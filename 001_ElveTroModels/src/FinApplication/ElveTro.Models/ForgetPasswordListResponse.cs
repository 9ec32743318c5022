/*
 * Wraps a list of ForgetPasswordListsResponse entries together with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class ForgetPasswordListResponse
    {
        public List<ForgetPasswordListsResponse> forgetPasswordListResponses { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
