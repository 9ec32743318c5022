/*
 * Carries one account number as a string, unchecked.
 */
namespace ElveTro.Models
{
    public class FswitchModeOfOperationRequest
    {
        public string AccountNo { get; set; }
    }
}
