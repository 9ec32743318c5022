/*
 * Returns only the response status of a fixed deposit creation.
 */
namespace ElveTro.Models
{
    public class FSwitchFDCreationResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
