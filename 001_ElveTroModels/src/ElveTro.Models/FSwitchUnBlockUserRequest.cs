/*
 * Carries the user name, request type, mobile number and customer number for a request to unblock
 * a user.
 */
namespace ElveTro.Models
{
    public class FSwitchUnBlockUserRequest
    {
        public string UserName { get; set; }
        public string requestType { get; set; }
        public string MobileNo { get; set; }
        public string CustNo { get; set; }
    }
}
