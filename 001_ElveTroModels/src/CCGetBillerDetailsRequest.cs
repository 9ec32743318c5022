/*
 * Carries the single biller id whose details are requested.
 */
namespace ElveTro.Models
{
    public class CCGetBillerDetailsRequest
    {
       public string BillerId { get; set; }
    }
}
