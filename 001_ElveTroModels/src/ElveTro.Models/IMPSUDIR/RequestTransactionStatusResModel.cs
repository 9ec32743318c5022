/*
 * Returns a status lookup's response code, message and NPCI transaction status.
 */
namespace ElveTro.Models.IMPSUDIR
{
    public class IMPSUDIRRequestTransactionStatusRes
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string NPCITxnStatus { get; set; }
    }
}
