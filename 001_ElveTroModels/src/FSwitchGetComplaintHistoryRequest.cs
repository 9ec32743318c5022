/*
 * Queries complaint history with agent id, a from and to date, a complaint id and a customer
 * mobile number, all as strings; the response returns ComplaintHistory rows with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetComplaintHistoryRequest
    {
        public string AgentId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string ComplaintId { get; set; }
        public string CustomerMobileNumber { get; set; }
    }

    public class FSwitchGetComplaintHistoryResponse
    {
        public List<ComplaintHistory> ComplaintHistory { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
