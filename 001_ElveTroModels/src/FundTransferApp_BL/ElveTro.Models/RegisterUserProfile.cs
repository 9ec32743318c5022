/*
 * Holds a registered user's profile, as listed in RegisterUserProfileResponse.
 */
using System;

namespace ElveTro.Models
{
    public class RegisterUserProfile
    {
        public string Username { get; set; }
        public int MainCustomerNo { get; set; }
        /// <summary>
        /// LastLoginDate and LastLoginTime are separate DateTime values, each with both date and
        /// time parts. FirstLoginFlag and PinPrintValue are ints, while StatusUser and PinPrintFlag
        /// are strings.
        /// </summary>
        public DateTime LastLoginDate { get; set; }
        public DateTime LastLoginTime { get; set; }
        public string MobileNumber { get; set; }
        public string Email { get; set; }
        public string FullName { get; set; }
        public int FirstLoginFlag { get; set; }
        public string StatusUser { get; set; }
        public int UsrID { get; set; }
        public string PinPrintFlag { get; set; }
        public int PinPrintValue { get; set; }
        public int AppNo { get; set; }
        public DateTime RegDate { get; set; }
        public int BranchCode { get; set; }
        public string SessionID { get; set; }
        public int StatusCode { get; set; }
        public string requestType { get; set; }
    }


}
