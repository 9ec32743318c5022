/*
 * Requests biller categories by type; BillerType holds "NA" unless the caller assigns it.
 */
namespace ElveTro.Models
{
    public class CCGetBillerCategories
    {
        public string BillerType { get; set; } = "NA";
    }
}
