/*
 * Returns the instrument status description, cheque number, reason, leaf count and amount with a
 * ResponseStatus.
 */
namespace ElveTro.Models
{
   public class CbsStopChequeResponse
    {
        public string InstrumentStatusDescription { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
        public string ChkNum { get; set; }
        public string Reason { get; set; }
        public string NoOfLeaves { get; set; }
        /// <summary>
        /// Amount is a string.
        /// </summary>
        public string Amount { get; set; }
    }
}
