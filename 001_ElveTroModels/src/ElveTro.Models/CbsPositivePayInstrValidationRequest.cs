/*
 * Names the branch, account, instrument type and instrument number to be checked.
 */
namespace ElveTro.Models
{
    public class CbsPositivePayInstrValidationRequest
    {
        public int BranchCode { get; set; }
        public string AccountNo { get; set; }
        /// <summary>
        /// The instrument type is an int and defaults to 0.
        /// </summary>
        public int InstrumentType { get; set; }
        public string InstrumentNumber { get; set; }
    }
}
