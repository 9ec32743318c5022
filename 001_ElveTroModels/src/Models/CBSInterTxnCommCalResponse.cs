/*
 * Response with RRN and Commission as strings; its status property is named Status, not
 * ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsInterTxnCommCalResponse
    {
        public string RRN { get; set; }
        public string Commission { get; set; }
        public ResponseStatus Status { get; set; }
    }

}
