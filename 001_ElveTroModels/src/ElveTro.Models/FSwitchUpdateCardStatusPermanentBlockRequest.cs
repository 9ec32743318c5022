/*
 * Carries a branch code, card and account numbers, and the all-or-specific and status flags for a
 * permanent card block.
 */
namespace ElveTro.Models
{
    public class FSwitchUpdateCardStatusPermanentBlockRequest
    {
        public int BranchCode { get; set; }
        public string CardNumber { get; set; }
        public string AccountNumber { get; set; }
        public string AllSpecificFlag { get; set; }
        public string StatusFlag { get; set; }
    }
}
