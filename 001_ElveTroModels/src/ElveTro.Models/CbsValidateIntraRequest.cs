/*
 * Holds only the account number to look up.
 */
namespace ElveTro.Models
{
    public class CbsValidateIntraRequest
    {
        public string AccountNumber { get; set; }
    }
}
