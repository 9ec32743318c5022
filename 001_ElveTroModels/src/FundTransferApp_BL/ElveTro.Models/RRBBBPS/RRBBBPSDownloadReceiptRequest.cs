/*
 * Carries a receipt download request: a reqtype and reqvalue pair plus message id, ip, channel,
 * mac and time strings.
 */
namespace ElveTro.Models.RRBBBPS
{
    public class RRBBBPSDownloadReceiptRequest
    {
        public string msgid { get; set; }
        public string ip { get; set; }
        public string channel { get; set; }
        public string mac { get; set; }
        public string reqtype { get; set; }
        public string reqvalue { get; set; }
        public string reqtime { get; set; }

    }
}
