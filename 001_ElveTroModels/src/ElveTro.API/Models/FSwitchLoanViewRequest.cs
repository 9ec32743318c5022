/*
 * Loan view request with string identifiers, an account type and a boolean corporate flag; nothing
 * here checks them.
 */
namespace ElveTro.Models
{
    public class FSwitchLoanViewRequest
    {
        public string Key { get; set; }
        public string CustNo { get; set; }
        public string AcctNo { get; set; }
        public string AcctID { get; set; }
        public string AccountType { get; set; }
        public bool isCorporate { get; set; }
    }
}
