/*
 * Holds one row of a recent account statement as five display strings, with no parsing or checks.
 */
namespace OblaVo.ViewModels
{
    public class RecentStatementData
    {
        public string Date { get; set; }
        public string TransactionSentence { get; set; }
        public string Amount { get; set; }
        public string PayRepay { get; set; }
        public string InOut { get; set; }
    }
}
