/*
 * Admin login result holding user, role, contact, password-policy and session fields as strings.
 * It also carries a list of RoleMenuMasterModel entries, each with Add, Modify, Delete, Inquire
 * and Authorize flags.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchAdminLoginResponse
    {
        public string LoginId { get; set; }
        public string LoginName { get; set; }
        public string RoleId { get; set; }
        public string RoleName { get; set; }
        public string MobileNo { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// Counters and dates such as PwdChgPeriodDays and NoOfBadLogins are strings, so they need
        /// parsing before comparison.
        /// </summary>
        public string PwdChgForcedYN { get; set; }
        public string PwdChgPeriodDays { get; set; }
        public string LastPwdChgDt { get; set; }
        public string NextPwdChgDt { get; set; }
        public string NoOfBadLogins { get; set; }
        public string SessionId { get; set; }
        public string LoginExpiryTime { get; set; }
        public string FirstLoginFlag { get; set; }
        public string LastLoginDate { get; set; }
        public List<RoleMenuMasterModel> rolemenumastermodels { get; set; }
    }

    /// <summary>
    /// Menu entry with int GroupId, SrNo, level and MenuType fields and five bool flags that
    /// default to false when unset.
    /// </summary>
    public class RoleMenuMasterModel
    {
        public string roleid { get; set; }
        public int GroupId { get; set; }
        public int SrNo { get; set; }
        public int level { get; set; }
        public int MenuType { get; set; }
        public string Description { get; set; }
        public string PageName { get; set; }
        public bool Add { get; set; }
        public bool Modify { get; set; }
        public bool Delete { get; set; }
        public bool Inquire { get; set; }
        public bool Authorize { get; set; }
    }
}
