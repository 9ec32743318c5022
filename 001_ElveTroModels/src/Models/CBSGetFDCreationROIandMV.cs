/*
 * Inputs only, with no response type beside them: branch code, product code, amount, transfer
 * account, a term split into NoOfMonths plus NoOfDays, and IntFreq.
 */
namespace ElveTro.Models
{
    public class CbsGetFdCreationRoiAndMVRequest
    {
        public int BranchCode { get; set; }
        public string PrdCd { get; set; }
        public double InstOrPrincAmt { get; set; }
        public string TransferAcctId { get; set; }
        public int NoOfMonths { get; set; }
        public int NoOfDays { get; set; }
        public string IntFreq { get; set; }
    }

}
