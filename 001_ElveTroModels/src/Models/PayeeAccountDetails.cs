/*
 * Payee account address with address type, IFSC, account type and number, MMID and mobile,
 * matching PayerAccountDetails field for field.
 */
namespace ElveTro.Models
{
    public class PayeeAccountDetails
    {
        public string AddressType { get; set; }
        public string Ifsc { get; set; }
        public string AccountType { get; set; }
        public string AccountNumber { get; set; }
        public string Mmid { get; set; }
        public string MobileNumber { get; set; }
    }
}
