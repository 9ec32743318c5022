/*
 * Describe one biller's full record: identity, category, location, status and dates at the top.
 * Four nested lists follow, for authenticators, allowed payment methods, payment channels and
 * customer convenience-fee slabs. Flags such as partial_pay, pay_after_duedate and
 * online_validation, and every limit and fee, are strings, so a consumer parses them before
 * testing or comparing.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BillDesk
{
    public class BillDeskRetrieveBillerByBillerIdResponse
    {
        public string objectid { get; set; }
        public string billerid { get; set; }
        public List<Authenticator_BillerId> authenticators { get; set; }
        public string biller_legal_name { get; set; }
        public string biller_name { get; set; }
        public string biller_location { get; set; }
        public string biller_category { get; set; }
        public string biller_reg_city { get; set; }
        public List<AllowedPaymentMethod_BillerId> allowed_payment_methods { get; set; }
        public List<PaymentChannel_BillerId> payment_channels { get; set; }
        public string biller_status { get; set; }
        public string biller_created_date { get; set; }
        public string biller_lastmodified_date { get; set; }
        public string biller_logo { get; set; }
        public string biller_bill_copy { get; set; }
        public string biller_type { get; set; }
        public string partial_pay { get; set; }
        public string pay_after_duedate { get; set; }
        public string online_validation { get; set; }
        public string isbillerbbps { get; set; }
        public string paymentamount_validation { get; set; }
        public List<CustomerConvFee_BillerId> customer_conv_fee { get; set; }
        public string bill_presentment { get; set; }
        public string parameter_name { get; set; }
    }

    public class AllowedPaymentMethod_BillerId
    {
        public string paylater_allowed { get; set; }
        public string payment_method { get; set; }
        /// <summary>
        /// min_limit and max_limit are text, and comparing them as strings misorders amounts: "100"
        /// sorts before "99". Parse them before any range check.
        /// </summary>
        public string min_limit { get; set; }
        public string max_limit { get; set; }
        public string autopay_allowed { get; set; }
    }

    public class Authenticator_BillerId
    {
        public string optional { get; set; }
        public string regex { get; set; }
        public string parameter_name { get; set; }
        public string data_type { get; set; }
        public string error_message { get; set; }
        /// <summary>
        /// seq is text too, so ordering authenticators by it needs numeric parsing: as strings,
        /// "10" precedes "2".
        /// </summary>
        public string seq { get; set; }
    }

    public class CustomerConvFee_BillerId
    {
        public string payment_method { get; set; }
        public string payment_channel { get; set; }
        public string bou_conv_fee_type { get; set; }
        public string bou_conv_fee { get; set; }
        /// <summary>
        /// Slab bounds are strings like the limits above. Matching an amount to a slab needs both
        /// ends and the amount parsed to numbers first.
        /// </summary>
        public string amount_slab_start { get; set; }
        public string amount_slab_end { get; set; }
    }

    public class PaymentChannel_BillerId
    {
        public string payment_channel { get; set; }
        public string min_limit { get; set; }
        public string max_limit { get; set; }
    }
}
