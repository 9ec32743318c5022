/*
 * Carries a cheque book request. InstrumentType, BookSize, NoofBooks, BranchCode and
 * SelectedBranchCode are ints, so an unset one reads zero rather than null, while the response
 * returns the same options as strings.
 */
namespace ElveTro.Models
{
    public class CbsChequeBookRequest
    {
        public string MobileNumber { get; set; }
        public int BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public int InstrumentType { get; set; }
        public int BookSize { get; set; }
        public int NoofBooks { get; set; }
        public int SelectedBranchCode { get; set; }
        public string AcctID { get; set; }
        public string AcctType { get; set; }
        public string Custno { get; set; }
        public string RequestType { get; set; }
    }
}
