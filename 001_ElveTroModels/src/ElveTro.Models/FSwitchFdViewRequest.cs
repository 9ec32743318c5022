/*
 * Request to view fixed deposits by key, customer, account number and account id. AccountType and
 * isCorporate are extra inputs for the downstream API call, and isCorporate switches between
 * corporate and retail handling.
 */
namespace ElveTro.Models
{
    public class FSwitchFdViewRequest
    {
        public string Key { get; set; }
        public string CustNo { get; set; }
        public string AcctNum { get; set; }
        public string AcctID { get; set; }

        //API calling
        public string AccountType { get; set; }
        public bool isCorporate { get; set; }
    }
}
