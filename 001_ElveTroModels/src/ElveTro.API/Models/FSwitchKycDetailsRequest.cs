/*
 * Carries a key and a customer number as strings, unchecked.
 */
namespace ElveTro.Models
{
    public class FSwitchKycDetailsRequest
    {
        public string Key { get; set; }
        public string CustNo { get; set; }
    }
}
