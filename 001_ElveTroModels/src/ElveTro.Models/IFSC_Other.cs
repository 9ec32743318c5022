/*
 * Pairs an IFSC code validation request with a response giving bank and branch names and a
 * ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchIFSCCodeValidationRequest
    {
        public string IfscCode { get; set; }
    }

    public class FSwitchIFSCCodeValidationResponse
    {
        public string BankName { get; set; }

        public string BranchName { get; set; }

        public ResponseStatus Status { get; set; }

    }
}
