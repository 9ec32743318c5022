/*
 * Card number, account number and an int BranchCode that defaults to 0.
 */
namespace ElveTro.Models
{
    public class CCUpdateCardStatusPermBRequest
    {
        public string CardNo { get; set; }
        public int BranchCode { get; set; }
        public string AccountNumber { get; set; }
    }
}
