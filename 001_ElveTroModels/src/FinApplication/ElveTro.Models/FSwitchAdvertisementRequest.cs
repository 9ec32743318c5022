/*
 * Request with a single BankName string; nothing here validates it.
 */
namespace ElveTro.Models
{
    public class FSwitchAdvertisementRequest
    {
        public string BankName { get; set; }
    }
}
