/*
 * Carries an account number and customer number for an intra-account validation.
 */
namespace ElveTro.Models
{
    public class FSwitchValidateIntraAccountRequest
    {
        public string AccountNumber { get; set; }
        public string CustNo { get; set; }
    }
}
