/*
 * Carries a customer number and a mobile number, unchecked.
 */
namespace ElveTro.Models
{
    public class FSwitchOfflineFetchDataRequest
    {
        public string CustNo { get; set; }
        public string MobileNumber { get; set; }
    }
}
