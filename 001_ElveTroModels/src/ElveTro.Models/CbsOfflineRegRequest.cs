/*
 * Holds only a customer number.
 */
namespace ElveTro.Models
{
    public class CbsOfflineRegRequest
    {
        public string CustomerNo { get; set; }
    }
}
