/*
 * Asks the NPCI beneficiary lookup to resolve an account number and IFSC pair to a name, tagged
 * with the remitter, sub-product and channel.
 */
namespace ElveTro.Models
{
    public class FSwitchBeneficiaryLookupRequestNpci
    {
        public string RemitterName { get; set; }
        public string BenefAccountNo { get; set; }
        public string BenefIfsc { get; set; }
        public string SubProductType { get; set; }
        public string ChannelId { get; set; }
    }
}
