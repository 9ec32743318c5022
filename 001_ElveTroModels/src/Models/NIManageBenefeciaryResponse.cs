/*
 * Response with response_code and message strings named in snake case.
 */
namespace ElveTro.Models
{
    public class NIManageBenefeciaryResponse
    {
        public string response_code { get; set; }
        public string message { get; set; }

    }
}
