/*
 * The request filters by account, a date range held as strings, instrument number and Cif, with
 * Amount as a decimal that reads 0 when unset. The response holds only a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsHistoryFilterDataPositivePayRequest
    {
        public string AccountNo { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public decimal Amount { get; set; }
        public string InstrumentNo { get; set; }
        public string Cif { get; set; }
    }
    public class CbsHistoryFilterDataPositivePayResponse
    {

        public ResponseStatus ResponseStatus { get; set; }
    }
}
