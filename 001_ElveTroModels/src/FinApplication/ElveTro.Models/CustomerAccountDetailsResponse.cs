/*
 * Has the same seven string properties as CustomerAccountDetails, so values can be copied across
 * one to one by name.
 */
namespace ElveTro.Models
{
    public class CustomerAccountDetailsResponse
    {
        public string MobileNumber { get; set; }

        public string AccountFlag { get; set; }

        public string AccountDescriptions { get; set; }

        public string AccountNumber { get; set; }

        public string DisplayAccountNumber { get; set; }

        public string MMID { get; set; }

        public string CustomerId { get; set; }
    }
}
