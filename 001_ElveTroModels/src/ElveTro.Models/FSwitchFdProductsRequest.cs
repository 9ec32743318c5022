/*
 * Carries the key that selects which FD products to fetch.
 */
namespace ElveTro.Models
{
    public class FSwitchFdProductsRequest
    {
        public string Key { get; set; }
    }
}
