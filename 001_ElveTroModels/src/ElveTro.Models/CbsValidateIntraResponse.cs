/*
 * Returns the account's product type, branch, account type, IFSC code, number, holder name and
 * customer type with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsValidateIntraResponse
    {
        public string ProductType { get; set; }
        public string BranchName { get; set; }
        public string AccountType { get; set; }
        public string IFSCCode { get; set; }
        public string AccountNumber { get; set; }
        public string AccountHolderName { get; set; }
        public string CustomerType { get; set; }
        public ResponseStatus ResponseStatus { get; set; }

    }
}
