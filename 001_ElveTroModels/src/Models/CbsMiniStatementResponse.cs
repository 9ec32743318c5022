/*
 * The request can identify the account in several ways (AccountNumber, BranchCode, CustNo, AcctId,
 * MobileNo, prodcode); the response wraps a MiniStatementDto with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsMiniStatementRequest
    {
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
        public string CustNo { get; set; }
        public string AcctId { get; set; }
        public string MobileNo { get; set; }
        public string prodcode { get; set; }
    }
    public class CbsMiniStatementResponse
    {
        public MiniStatementDto MiniStatementDto { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
