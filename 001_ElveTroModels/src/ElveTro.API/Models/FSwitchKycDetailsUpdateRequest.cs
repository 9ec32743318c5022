/*
 * Carries only a customer number as a string, unchecked.
 */
namespace ElveTro.Models
{
    public class FSwitchKycDetailsUpdateRequest
    {
        public string CustNo { get; set; }
    }
}
