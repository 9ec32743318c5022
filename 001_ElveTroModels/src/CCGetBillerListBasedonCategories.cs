/*
 * Carries the category string used to request a biller list.
 */
namespace ElveTro.Models
{
    public class CCGetBillerListBasedonCategories
    {
        public string BillerCategories { get; set; }
    }
}
