/*
 * Balance enquiry request holding key, product id and branch code strings.
 */
namespace ElveTro.Models
{
    public class MemberAcBalanceEnqueryRequest
    {
        public string Key { get; set; }
        public string ProductId { get; set; }
        public string BranchCode { get; set; }
    }
}
