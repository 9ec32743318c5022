/*
 * Carries the customer number and card number for an ATM card renewal.
 */
namespace ElveTro.Models
{
    public class FSwitchATMRenewalRequest
    {
        public string CustNo { get; set; }
        public string CardNo { get; set; }
    }
}
