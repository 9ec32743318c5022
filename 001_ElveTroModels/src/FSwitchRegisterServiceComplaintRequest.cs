/*
 * Registers a service complaint from agent and biller ids, a description, a reason held in
 * ServiceReson and a participation type; the response returns a Complaint with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchRegisterServiceComplaintRequest
    {
        public string AgentId { get; set; }
        public string BillerId { get; set; }
        public string Description { get; set; }
        public string ServiceReson { get; set; }
        public string ParticipationType { get; set; }
    }
    public class FSwitchRegisterServiceComplaintResponse
    {
        public Complaint Complaint { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
