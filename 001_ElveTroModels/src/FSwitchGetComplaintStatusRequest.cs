/*
 * Asks for one complaint's status by complaint type and id; the response returns a Complaint with
 * a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchGetComplaintStatusRequest
    {
        public string ComplaintType { get; set; }
        public string ComplaintId { get; set; }
    }
    public class FSwitchGetComplaintStatusResponse
    {
        public Complaint Complaint { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
