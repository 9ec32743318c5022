/*
 * Returns a branch token with the validation status.
 */
namespace ElveTro.Models
{
    public class FSwitchBranchValidateResponse
    {
        public string BranchToken { get; set; }
        public ResponseStatus Status { get; set; }
    }
}
