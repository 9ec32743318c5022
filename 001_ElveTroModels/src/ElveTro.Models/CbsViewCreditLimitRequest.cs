/*
 * Names the branch and account whose credit limit is read.
 */
namespace ElveTro.Models
{
    public class CbsViewCreditLimitRequest
    {
        /// <summary>
        /// Both properties start as empty strings, not null.
        /// </summary>
        public string BranchCode { get; set; } = "";
        public string AccountNumber { get; set; } = "";
    }
}
