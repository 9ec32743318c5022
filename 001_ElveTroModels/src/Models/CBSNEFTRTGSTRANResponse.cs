/*
 * Response wrapping a NeftRtgsDto with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsNeftRgsTranResponse
    {
        public NeftRtgsDto NeftRtgsDto { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
