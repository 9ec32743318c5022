/*
 * Response with a mode description, an account number and a status.
 */
namespace ElveTro.Models
{
    public class ModeOfOperationResponse
    {
        public string ModeOfDesc { get; set; }
        public string accountNumber { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
