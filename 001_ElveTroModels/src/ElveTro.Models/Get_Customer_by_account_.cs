/*
 * Looks up a customer with nothing but an account number string.
 */
namespace ElveTro.Models
{
    public class FSwitchGetCustomerByAccount
    {
        public string AccountNumber { get; set; }
    }
}
