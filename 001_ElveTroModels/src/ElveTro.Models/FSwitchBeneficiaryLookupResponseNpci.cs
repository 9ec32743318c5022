/*
 * Holds the lookup result: a response code, a description and the beneficiary name.
 */
namespace ElveTro.Models
{
    public class FSwitchBeneficiaryLookupResponseNpci
    {
        public string ResponseCode { get; set; }
        public string Description { get; set; }
        public string beneName { get; set; }
    }
}
