/*
 * Asks for FD details by key, customer and account number.
 */
namespace ElveTro.Models
{
    public class FSwitchFdViewDetailsRequest
    {
        public string Key { get; set; }
        public string CustNo { get; set; }
        public string AcctNum { get; set; }
    }
}
