/*
 * Asks for cheque book size options by account, branch and customer. ModuleType and InstrumentType
 * are ints that read zero when unset.
 */
namespace ElveTro.Models
{
    public class CBSChequeBookSizeRequest
    {
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
        public string CustNo { get; set; }
        public int ModuleType { get; set; }
        public int InstrumentType { get; set; }
    }
}
