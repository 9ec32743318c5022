/*
 * Carries a customer number and account number for a customer details API call.
 */
namespace ElveTro.Models
{
    public class FSwitchCustApiDetailsRequest
    {
        public string customerNumber { get; set; }
        public string AccountNo { get; set; }
    }
}
