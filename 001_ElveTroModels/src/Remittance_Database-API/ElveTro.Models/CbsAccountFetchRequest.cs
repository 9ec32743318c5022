/*
 * Requests accounts by customer number and account type, both plain strings.
 */
namespace ElveTro.Models
{
    public class CbsAccountFetchRequest
    {
        public string AccountType { get; set; }
        public string CustomerNumber { get; set; }
    }
}
