/*
 * Returns a complaint reply's code, message and NPCI transaction status.
 */
namespace ElveTro.Models.NFSODR
{
    public class RequestComplaintResp
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string NPCITxnStatus { get; set; }
    }
}
