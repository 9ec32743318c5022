/*
 * Response pairing a status object with a message string.
 */
namespace ElveTro.Models
{
    public class NonFinancialResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public string ResponseMessage { get; set; }
    }
}
