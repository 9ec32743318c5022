/*
 * Pairs a biller's id and name with its fetch requirement string.
 */
namespace ElveTro.Models
{
    public class CCGetBillerBasedOnCategories
    {
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string BillerFetchRequiremet { get; set; }
    }
}
