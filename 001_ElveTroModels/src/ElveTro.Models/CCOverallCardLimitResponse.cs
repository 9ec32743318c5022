/*
 * Returns one CardLimitDto together with the ResponseStatus of the limit query.
 */
namespace ElveTro.Models
{
    public class CCOverallCardLimitResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public CardLimitDto CardLimitDto { get; set; }
    }
}
