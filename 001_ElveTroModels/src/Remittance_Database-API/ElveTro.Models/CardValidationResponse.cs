/*
 * Wraps only a ResponseStatus, so the whole outcome travels there.
 */
namespace ElveTro.Models
{
    public class CardValidationResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
