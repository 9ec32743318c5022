/*
 * Holds a debit outcome: transaction ids, a response code and a message.
 */
namespace ElveTro.Models.BBPS
{
    public class FSwitchBBPSDebitResponse
    {
        public string TranId { get; set; }

        public string ResponseCode { get; set; }

        public string ResponseMessage { get; set; }
        public string TranRefNo { get; set; }
    }
}
