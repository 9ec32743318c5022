/*
 * Holds one payment-history row as strings. Both history view models fill it, storing the response
 * code in Status.
 */
namespace OblaVo.ViewModels
{
    public class PaymentHisData
    {
        public string BillerName { get; set; }

        public string PaymentDate { get; set; }

        public string Amount { get; set; }

        public string PaymentMode { get; set; }

        public string Status { get; set; }
    }
}
