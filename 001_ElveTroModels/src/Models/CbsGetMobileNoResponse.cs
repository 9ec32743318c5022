/*
 * The request uses an int BranchCode and AccountNo; the response returns MobileNo as a string with
 * a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsGetMobileNoRequest
    {
        public int BranchCode { get; set; }
        public string AccountNo { get; set; }

    }
    public class CbsGetMobileNoResponse
    {
        public string MobileNo { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
