/*
 * Lists a biller category as an integer code, its description and biller type.
 */
namespace ElveTro.Models
{
    public class CCBillerCategoryList
    {
        public int BillerCategory { get; set; }
        public string BillerCategoryDescription { get; set; }
        public string BillerType { get; set; }
    }
}
