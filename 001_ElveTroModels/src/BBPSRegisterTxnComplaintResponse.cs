/*
 * Carries the result of registering a transaction complaint: a response code and message, plus the
 * complaint id, status and open flag, all as strings.
 */
namespace ElveTro.Models
{
    public class BBPSRegisterTxnComplaintResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string ComplaintId { get; set; }
        public string ComplaintStatus { get; set; }
        public string OpenComplaint { get; set; }
    }
}
