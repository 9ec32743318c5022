/*
 * Requests joint holders' names using only an account number string.
 */
namespace ElveTro.Models
{
    public class FSwitchGetJointHoldersNameRequest
    {
        public string AccountNumber { get; set; }
    }
}
