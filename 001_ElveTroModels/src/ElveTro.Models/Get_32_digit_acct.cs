/*
 * Carries a single 17-digit account number string as the request for a 32-digit lookup.
 */
namespace ElveTro.Models
{
    public class FSwitchGet32DigRequest
    {
        public string AccountNo17Dig { get; set; }
    }
}
