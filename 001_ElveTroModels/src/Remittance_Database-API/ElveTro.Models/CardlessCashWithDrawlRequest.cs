/*
 * Describes a cardless cash withdrawal request. Amount is a double and BranchCode an int, so both
 * read zero when unset, while the string fields stay null.
 */
namespace ElveTro.Models
{
    public class CbsCardLessCashWithDrawlRequest
    {
        public string MobileNumber { get; set; }
        public string DebitAccountNumber { get; set; }
        public string CreditAccountNumber { get; set; }
        public double Amount { get; set; }
        public string BeneficiaryName { get; set; }
        public string RRN { get; set; }
        public int BranchCode { get; set; }
    }
}
