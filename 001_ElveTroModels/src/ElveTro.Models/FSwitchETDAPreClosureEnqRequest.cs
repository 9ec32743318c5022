/*
 * Carries the request type and the from and to account numbers for a term deposit pre-closure
 * enquiry.
 */
namespace ElveTro.Models
{
    public class FSwitchETDAPreClosureEnqRequest
    {
        public string RequestType { get; set; }
        public string FromAccountNo { get; set; }
        public string ToAccountNo { get; set; }
    }
}
