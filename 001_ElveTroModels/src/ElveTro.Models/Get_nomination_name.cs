/*
 * Requests the nomination name for one account number.
 */
namespace ElveTro.Models
{
    public class FSwitchGetNominationNameRequest
    {
        public string AccountNumber { get; set; }
    }
}
