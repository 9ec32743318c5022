/*
 * Two small records. The first is a joint holder name entry with type, serial number, title and
 * customer number. The second holds KYC flag, expiry and entry values as strings.
 */
namespace ElveTro.Models
{
    public class JointHolderNamesDto
    {
        public int NameType { get; set; }
        public int SrNo { get; set; }
        public string NameTitle { get; set; }
        public string JointHolderName { get; set; }
        public string CustomerNumber { get; set; }
    }

    public class KycDto
    {
        public string KycYN { get; set; }
        public string KycExpiry { get; set; }
        public string KycEntry { get; set; }
    }
}
