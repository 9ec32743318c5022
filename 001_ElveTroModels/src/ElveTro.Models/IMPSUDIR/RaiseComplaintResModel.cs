/*
 * Returns a complaint outcome: response code and message, a response text, and the complaint's
 * description and status.
 */
namespace ElveTro.Models.IMPSUDIR
{
    public class RaiseComplaintRes
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string Response { get; set; }
        public string ComplaintDescription { get; set; }
        public string ComplaintStatus { get; set; }
    }
}
