/*
 * Wraps only a ResponseStatus for the closure reply.
 */
namespace ElveTro.Models
{
    public class CbsDepClosureResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
