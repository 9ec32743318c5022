/*
 * One complaint history row: complaint type, participation type, transaction reference, agent and
 * biller ids, disposition, service reason, description, complaint id and status, user agent id,
 * user id and complaint date, all as strings.
 */
namespace ElveTro.Models
{
    public class ComplaintHistory
    {
        public string ComplaintType { get; set; }
        public string ParticipationType { get; set; }
        public string TxnRefId { get; set; }
        public string AgentId { get; set; }
        public string BillerId { get; set; }
        public string Disposition { get; set; }
        public string ServiceReason { get; set; }
        public string Description { get; set; }
        public string ComplaintId { get; set; }
        public string ComplaintStatus { get; set; }
        public string UserAgentId { get; set; }
        public string UserId { get; set; }
        public string ComplaintDate { get; set; }
    }
}
