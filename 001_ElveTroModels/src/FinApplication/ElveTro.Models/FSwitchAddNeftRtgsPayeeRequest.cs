/*
 * Payee details (transaction type, account number, IFSC, beneficiary name, type and address) plus
 * customer number, Tpin and otp strings, none of them validated here.
 */
namespace ElveTro.Models
{
    public class FSwitchAddNeftRtgsPayeeRequest
    {
        public string TxnType { get; set; }

        public string AcNo { get; set; }

        public string Ifsc { get; set; }

        public string Tpin { get; set; }

        public string BenefName { get; set; }

        public string Type { get; set; }

        public string CustNo { get; set; }

        public string otp { get; set; }

        public string Address { get; set; }
    }
}
