/*
 * Response holding only a ResponseStatus object and no other data.
 */
namespace ElveTro.Models
{
    public class CCValidateCardLimitResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
