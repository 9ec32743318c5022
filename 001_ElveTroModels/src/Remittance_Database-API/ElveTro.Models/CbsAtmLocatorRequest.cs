/*
 * Sends a single Key string as the only ATM locator input.
 */
namespace ElveTro.Models
{
   public class CbsAtmLocatorRequest
    {
        public string Key { get; set; }
    }
}
