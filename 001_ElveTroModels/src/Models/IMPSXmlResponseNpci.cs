/*
 * Flat response record holding a code, a message, the raw response text and four reference
 * identifiers, all strings.
 */
namespace ElveTro.Models
{
    public class IMPSXmlResponseNpci
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string Response { get; set; }
        public string TransactionId { get; set; }
        public string CustomerRefNo { get; set; }
        public string ApprovalNumber { get; set; }
        public string ReferenceId { get; set; }
    }
}
