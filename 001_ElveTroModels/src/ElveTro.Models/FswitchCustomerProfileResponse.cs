/*
 * An empty customer profile response with no properties.
 */
namespace ElveTro.Models
{
    public class FswitchCustomerProfileResponse
    {
    }
}
