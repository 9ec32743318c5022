/*
 * Registers a complaint against a transaction reference with a disposition and description; the
 * response returns a Complaint with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchRegisterTxnComplaintRequest
    {
        public string TransactionRefId { get; set; }
        public string Disposition { get; set; }
        public string Description { get; set; }
    }

    public class FSwitchRegisterTxnComplaintResponse
    {
        public Complaint Complaint { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
