/*
 * Returns only the status of an ATM card renewal.
 */
namespace ElveTro.Models
{
    public class FSwitchATMRenewalResponse
    {
        public ResponseStatus Status { get; set; }
    }
}
