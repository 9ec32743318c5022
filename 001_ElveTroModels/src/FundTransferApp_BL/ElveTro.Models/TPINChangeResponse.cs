/*
 * Returns only a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class TPINChangeResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
