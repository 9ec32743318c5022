/*
 * Response carrying only a status object.
 */
namespace ElveTro.Models
{
    public class PhysicalStmtResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
