/*
 * Wraps only the response status of a NeftRtgs limit update.
 */
namespace ElveTro.Models
{
    public class FSwitchUpdateNeftRtgsLimitResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
