/*
 * Asks, by customer number, for accounts of a given AccountType string.
 */
namespace ElveTro.Models
{
    public class FSwitchAccountFetchRequest
    {
        public string AccountType { get; set; }

        public string CustomerNumber { get; set; }
    }
}
