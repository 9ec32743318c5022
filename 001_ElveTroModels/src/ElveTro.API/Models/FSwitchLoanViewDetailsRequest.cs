/*
 * Carries a key, a customer number and an account number, unchecked.
 */
namespace ElveTro.Models
{
    public class FSwitchLoanViewDetailsRequest
    {
        public string Key { get; set; }
        public string CustNo { get; set; }
        public string AcctNo { get; set; }
    }
}
