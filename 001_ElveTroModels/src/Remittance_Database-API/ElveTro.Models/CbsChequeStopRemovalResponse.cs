/*
 * Holds its ResponseStatus under the property name Status.
 */
namespace ElveTro.Models
{
    public class CbsChequeStopRemovalResponse
    {
        public ResponseStatus Status { get; set; }
    }
}
