/*
 * Returns a Msg string next to a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsEmailStatementResponse
    {
        public string Msg { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
