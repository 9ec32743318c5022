/*
 * Names the mobile number, customer number and record count wanted; isCorporate defaults to false.
 */
namespace ElveTro.Models
{
    public class CbsRefreshAcctDetailsRequest
    {
        public string MobileNo { get; set; }
        public string CustomerNo { get; set; }
        public string noofrecords { get; set; }
        public bool isCorporate { get; set; }
    }
}
