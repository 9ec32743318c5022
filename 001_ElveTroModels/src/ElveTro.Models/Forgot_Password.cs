/*
 * Filters a forgot-password list request by request type, a from and to date kept as strings, and
 * customer and mobile numbers.
 */
namespace ElveTro.Models
{
    public class FSwitchForgotPasswordListRequest
    {
        
            public string RequestType { get; set; }

            public string FromDate { get; set; }

            public string ToDate { get; set; }

            public string CustNo { get; set; }
            public string MobNo { get; set; }
        
    }
}
