/*
 * Carries a customer number and a new email id.
 */
namespace ElveTro.Models
{
    public class UpdateCustomerProfileRequest
    {
        public string customerNumber { get; set; }
        public string updateEmailId { get; set; }
    }


}
