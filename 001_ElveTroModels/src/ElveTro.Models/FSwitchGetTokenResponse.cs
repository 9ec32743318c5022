/*
 * Pairs a returned token string with the request identifier it answers.
 */
namespace ElveTro.Models
{
    public class FSwitchGetTokenResponse
    {
        public string Token { get; set; }

        public string RequestId { get; set; }
    }
}
