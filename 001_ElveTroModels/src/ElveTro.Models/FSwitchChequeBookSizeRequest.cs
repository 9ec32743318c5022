/*
 * Carries the account number, branch code and customer number for a cheque book size lookup.
 */
namespace ElveTro.Models
{
    public class FSwitchChequeBookSizeRequest
    {
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
        public string CustNo { get; set; }
    }
}
