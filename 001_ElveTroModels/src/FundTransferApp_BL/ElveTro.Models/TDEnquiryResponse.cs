/*
 * Returns only a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class TDEnquiryResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
