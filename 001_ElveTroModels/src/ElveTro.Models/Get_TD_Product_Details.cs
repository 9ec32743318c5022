/*
 * Requests TD product details by branch code, account number and request type.
 */
namespace ElveTro.Models
{
    public class FSwitchGetTDProductDetailsRequest
    {
        public string BranchCode { get; set; }

        public string AccountNo { get; set; }

        public string RequestType { get; set; }
    }
}
