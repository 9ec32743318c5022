/*
 * Per-module balance figures: an integer module type and four double balances.
 */
namespace ElveTro.Models
{
    public class ModulewiseBalance
    {
        public int MmoduleType { get; set; }
        public double ClearBal { get; set; }
        public double TotalBal { get; set; }
        public double ActClearBal { get; set; }
        public double ActTotalBal { get; set; }
    }
}
