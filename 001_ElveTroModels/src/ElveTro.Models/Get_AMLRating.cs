/*
 * Identifies, by customer number alone, the customer whose AML rating is requested.
 */
namespace ElveTro.Models
{
    public class FSwitchGetAMLRatingRequest
    {
        public string CustNo { get; set; }
    }
}
