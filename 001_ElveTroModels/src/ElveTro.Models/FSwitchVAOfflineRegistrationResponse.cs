/*
 * Describes an individual customer returned by offline registration. It covers identity, contact
 * and branch data, registration status and date, account numbers in short and 15-digit form, the
 * postal address and PAN.
 */
namespace ElveTro.Models
{
    public class FSwitchVAOfflineRegistrationResponse
    {
        public string Username { get; set; }
        public string CustomerNo { get; set; }
        public string FullName { get; set; }
        public string MobileNo { get; set; }
        public string EmailId { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string RegisterThrough { get; set; }
        public string RegisterDate { get; set; }
        public string UserStatus { get; set; }
        public string track { get; set; }
        public string pintrack { get; set; }
        public string Primary { get; set; }
        public string AccountNo { get; set; }
        /// <summary>
        /// AccountNo15Dig and AccountNo are separate strings. Nothing here derives one from the
        /// other, so a caller needing both must fill both.
        /// </summary>
        public string AccountNo15Dig { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Pincode { get; set; }
        public string Country { get; set; }
        public string PanNo { get; set; }
        public bool isViewOnly { get; set; }
    }
}
