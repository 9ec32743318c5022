/*
 * Returns login and role details for a role mapping as strings, including the password, auth flag,
 * attempt count and the date the password was last assigned.
 */
namespace ElveTro.Models
{
    public class FSwitchUserRoleMapResponse
    {
        public string LoginId { get; set; }
        public string Password { get; set; }
        public string track { get; set; }
        public string pintrack { get; set; }
        public string AuthFlag { get; set; }
        /// <summary>
        /// NoOfAttempt and LastAssignPwdDate are strings, so callers must parse them before
        /// comparing them or doing arithmetic.
        /// </summary>
        public string NoOfAttempt { get; set; }
        public string LastAssignPwdDate { get; set; }
        public string STATUS { get; set; }
        public string RoleId { get; set; }
        public string MobileNo { get; set; }
        public string EmailId { get; set; }
        public string RoleName { get; set; }
        public string MakerCheckerFlag { get; set; }
        public string RequestType { get; set; }
    }
}
