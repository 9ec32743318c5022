/*
 * Returns only a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class TDSCreationResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
