/*
 * Carries a customer number together with its old and new mobile numbers.
 */
namespace ElveTro.Models
{
    public class FSwitchUpdateMobileNumberRequest
    {
        public string CustNo { get; set; }
        public string NewMobileNo { get; set; }
        public string OldMobileNo { get; set; }
    }
}
