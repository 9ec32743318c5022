/*
 * Sends a RequestType with from and to account numbers as strings.
 */
namespace ElveTro.Models
{
    public class CbsETDAPreClosureEnqRequest
    {
        public string RequestType { get; set; }
        public string FromAccountNo { get; set; }
        public string ToAccountNo { get; set; }
    }
}
