/*
 * Sends a bill fetch with agent and biller ids, payment channel, customer mobile number and
 * customer parameters packed into one string; the response wraps a SendBillFetchDto with a
 * ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchSendBillFetchRequest
    {
        public string agentId { get; set; }
        public string billerId { get; set; }
        public string paymentChannel { get; set; }

        public string customerMobileNumber { get; set; }

        public string customerParameters { get; set; }

    }

    public class FSwitchSendBillFetchResponse
    {
        public SendBillFetchDto SendBillFetchDto { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
