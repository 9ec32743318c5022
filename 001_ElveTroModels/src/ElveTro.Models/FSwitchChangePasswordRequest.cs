/*
 * Request for a retail password change. It identifies the user by mobile number, user id and
 * customer number, and carries the request and page types, branch and user codes, the track and
 * pin-track values, and a status with remarks.
 */
using System;

namespace ElveTro.Models
{
    public class FSwitchChangePasswordRequest
    {
        public string Type { get; set; }
        public string RequestType { get; set; }
        public string MobileNumber { get; set; }
        public string UserId { get; set; }
        public string CustNo { get; set; }
        public string PageMode { get; set; }
        public string LBrCode { get; set; }
        public string UserCd { get; set; }
        public string longName { get; set; }
        public string track { get; set; }
        public string pintrack { get; set; }
        public string Status { get; set; }
        public string Remarks { get; set; }
    }
}
