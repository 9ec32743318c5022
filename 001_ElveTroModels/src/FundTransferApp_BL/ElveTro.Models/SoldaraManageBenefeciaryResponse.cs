/*
 * Holds a beneficiary reply as response code, status code and message strings.
 */
namespace ElveTro.Models
{
    public class SoldaraManageBenefeciaryResponse
    {
        public string respCode { get; set; }
        public string respStatusCode { get; set; }
        public string respMessage { get; set; }
    }
}
