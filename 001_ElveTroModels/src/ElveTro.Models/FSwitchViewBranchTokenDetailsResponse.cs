/*
 * Returns a branch token with its customer and mobile numbers, its generation and expiry dates as
 * strings, and track and pintrack.
 */
namespace ElveTro.Models
{
    public class FSwitchViewBranchTokenDetailsResponse
    {
        public string CustNo { get; set; }
        public string MobileNo { get; set; }
        public string BranchToken { get; set; }
        public string DateOfGen { get; set; }
        public string ExpiryDate { get; set; }
        public string pintrack { get; set; }
        public string track { get; set; }
    }
}
