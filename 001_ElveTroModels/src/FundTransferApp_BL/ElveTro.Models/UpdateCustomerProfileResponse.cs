/*
 * Returns only a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class UpdateCustomerProfileResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
