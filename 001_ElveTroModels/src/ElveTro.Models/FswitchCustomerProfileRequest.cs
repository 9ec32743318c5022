/*
 * Carries the account number for a customer profile request.
 */
namespace ElveTro.Models
{
    public class FswitchCustomerProfileRequest
    {
        public string AccountNumber { get; set; }
    }
}
