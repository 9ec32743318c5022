/*
 * Pairs a fund transfer request with its response, although the file name mentions only the
 * response. The request's Must region groups the type, the amount and the account, branch and
 * product fields of both sides. The response wraps a FundTransferDto, a list of mobile numbers and
 * a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsFundTransferRequest
    {
        #region Must
        public string TxnType { get; set; }
        /// <summary>
        /// TxnAmt is a double, so the amount is binary floating point, while both branch codes are
        /// ints and read 0 when unset.
        /// </summary>
        public double TxnAmt { get; set; }
        public string BenfAcctNo { get; set; }
        public int BenfBranchCode { get; set; }
        public string BenfPrdCd { get; set; }
        public string BenfPrdName { get; set; }
        public string BenfIFSC { get; set; }
        public string RemAcctNo { get; set; }
        public int RemBranchCode { get; set; }
        public string RemPrdCd { get; set; }
        public string RemPrdName { get; set; }
        #endregion


        public string RRN { get; set; }
        public string DrNarration { get; set; }
        public string CrNarration { get; set; }
        public string FromAccountType { get; set; }
        public string ToAccountType { get; set; }
        public string CusMobNo { get; set; }
    }
    public class CbsFundTransferResponse
    {
        public FundTransferDto FundTransferDto { get; set; }
        public List<string> mobNum { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
