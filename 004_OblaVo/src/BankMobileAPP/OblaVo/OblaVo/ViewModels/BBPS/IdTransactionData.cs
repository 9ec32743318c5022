/*
 * Holds one transaction-status row as four strings, filled by BBPSViewModel's Bind methods.
 */
namespace OblaVo.ViewModels
{
    public class TransactionData
    {

        public string Date { get; set; }
        public string Amount { get; set; }
        public string TransactionId { get; set; }
        public string Status { get; set; }
    }
}
