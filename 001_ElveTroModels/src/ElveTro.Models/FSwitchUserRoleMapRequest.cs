/*
 * Carries role-mapping fields: login id, role, contact details, branch and user codes, page mode,
 * track values and a maker-checker flag.
 */
namespace ElveTro.Models
{
    public class FSwitchUserRoleMapRequest
    {
        public string RequestType { get; set; }
        /// <summary>
        /// Because this string property is named GetType, it hides object.GetType on this class.
        /// Getting the runtime type of an instance needs a cast to object first.
        /// </summary>
        public string GetType { get; set; }
        public string LoginId { get; set; }
        public string track { get; set; }
        public string pintrack { get; set; }
        public string RoleId { get; set; }
        public string MobileNo { get; set; }
        public string EmailId { get; set; }
        public string PageMode { get; set; }
        public string LBrCode { get; set; }
        public string UserCd { get; set; }
        public string longName { get; set; }
        public string RoleName { get; set; }
        public string MakerCheckerFlag { get; set; }
    }
}
