/*
 * Holds the user name, main customer number, full name and mobile number returned for an unblocked
 * user.
 */
namespace ElveTro.Models
{
    public class FSwitchUnBlockUserResponse
    {
        public string UserName { get; set; }
        public string MainCustomerNo { get; set; }
        public string FullName { get; set; }
        public string MobileNumber { get; set; }
    }
}
