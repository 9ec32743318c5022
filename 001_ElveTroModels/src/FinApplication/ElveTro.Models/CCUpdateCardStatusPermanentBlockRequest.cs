/*
 * Identifies a card by branch, card, account and mobile numbers, with two string flags whose
 * allowed values nothing here checks.
 */
namespace ElveTro.Models
{
    public class CCUpdateCardStatusPermanentBlockRequest
    {
        public int BranchCode { get; set; }
        public string CardNumber { get; set; }
        public string AccountNumber { get; set; }
        public string MobileNumber { get; set; }
        public string AllSpecificFlag { get; set; }
        public string StatusFlag { get; set; }
    }
}
