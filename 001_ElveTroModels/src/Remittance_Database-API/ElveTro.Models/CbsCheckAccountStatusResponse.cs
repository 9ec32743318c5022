/*
 * Returns an AcctStatus and Name, with the status object in the lowercase-named responseStatus
 * property.
 */
namespace ElveTro.Models
{
    public class CbsCheckAccountStatusResponse
    {
        public string AcctStatus { get; set; }
        public string Name { get; set; }
        public ResponseStatus responseStatus { get; set; }
    }
}
