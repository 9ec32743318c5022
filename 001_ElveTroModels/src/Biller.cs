/*
 * Describes one biller: category code and description, mode, id and name, whether ad hoc payments
 * are accepted, amount exactness, logo and bill copy, plus BBPS, fetch and validation flags kept
 * as strings.
 */
namespace ElveTro.Models
{
    public class Biller
    {
        /// <summary>
        /// Id is a double rather than an integer type.
        /// </summary>
        public double Id { get; set; }
        public string BillerCategory { get; set; }
        public string BillerCategoryDesc { get; set; }
        public string BillerMode { get; set; }
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public bool AcceptAdHocPayment { get; set; }
        public string PaymentAmtExactness {get; set;}
        public string BillerLogo {get; set;}
        public string BillerBillCopy {get; set;}
        public string isBillerBbps {get; set; }
        public string BillerFetchRequiremet { get; set; }
        public string BillerSupportBillValidation { get; set; }

    }
}
