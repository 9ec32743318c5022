/*
 * Describes one biller: Id and BillerCategory are doubles, the category description is untyped,
 * and mode, id, name and exactness are strings.
 */
namespace PrineRo.Models
{
    public class BillerListnew
    {
        public double Id { get; set; }
        public double BillerCategory { get; set; }
        public object BillerCategoryDesc { get; set; }
        public string BillerMode { get; set; }
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string PaymentAmtExactness { get; set; }
    }
}
