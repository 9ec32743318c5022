/*
 * Asks for a token using a single Key string.
 */
namespace ElveTro.Models
{
    public class FSwitchGetTokenRequest
    {
        public string Key { get; set; }
    }
}
