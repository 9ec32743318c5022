/*
 * Request only, keyed by AccountNumber and BranchCode, both strings.
 */
namespace ElveTro.Models
{
    public class CbsGetAccountByNameRequest
    {
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
    }
}
