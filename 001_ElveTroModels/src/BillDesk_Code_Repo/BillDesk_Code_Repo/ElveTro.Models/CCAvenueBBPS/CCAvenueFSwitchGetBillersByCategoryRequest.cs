/*
 * Biller search inputs: category id, coverage and biller name, each a plain string.
 */
namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueFSwitchGetBillersByCategoryRequest
    {
        public string CategoryId { get; set; }
        public string Coverage { get; set; }
        public string BillerName { get; set; }
    }
}
