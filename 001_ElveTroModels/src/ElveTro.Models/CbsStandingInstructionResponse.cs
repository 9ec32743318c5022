/*
 * Returns a response string, a list of StandingInstructionView rows and a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsStandingInstructionResponse
    {
        public string Resp { get; set; }
        public List<StandingInstructionView> standingInstructionViews { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
    /// <summary>
    /// Each row describes one instruction. SiType and Status are strings here, although the request
    /// holds them as ints.
    /// </summary>
    public class StandingInstructionView
        {
        public int SiNo { get; set; }
        public string DebitAcctNo { get; set; }
        public string CreditAcctNo { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string SiType { get; set; }
        public string Status { get; set; }
        public string LastExecuDt { get; set; }
        public string NextExecuDt { get; set; }
        public string Frequency { get; set; }
        /// <summary>
        /// Stays a double, matching CbsStandingInstructionRequest.Amount.
        /// </summary>
        public double Amount { get; set; }
    }
}
