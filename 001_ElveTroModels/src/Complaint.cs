/*
 * A complaint's id, status and open flag, all kept as strings.
 */
namespace ElveTro.Models
{
    public class Complaint
    {
        public string ComplaintId { get; set; }
        public string ComplaintStatus { get; set; }
        public string OpenComplaint { get; set; }
    }
}
