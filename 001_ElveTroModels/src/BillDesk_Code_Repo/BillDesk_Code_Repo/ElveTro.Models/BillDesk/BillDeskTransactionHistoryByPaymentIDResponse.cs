/*
 * Hold one payment's history record: the top-level payment with its amounts, status, biller reply
 * fields and error codes, one payment_account, and a billlist of bill records.
 * Authenticator_PaymentHist is used twice: for the payment's own authenticators and again inside
 * each Billlist_PaymentHist. Each bill adds its own additional_details of seq/label/value rows.
 * All amounts, dates and statuses are strings.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BillDesk
{
    public class BillDeskTransactionHistoryByPaymentIDResponse
    {
        public string sourceid { get; set; }
        public string customerid { get; set; }
        public string paymentid { get; set; }
        public string objectid { get; set; }
        public string currency { get; set; }
        public string billerid { get; set; }
        public string validationid { get; set; }
        public string source_ref_no { get; set; }
        public string payment_amount { get; set; }
        public string biller_name { get; set; }
        public string biller_category { get; set; }
        /// <summary>
        /// Same element type as Billlist_PaymentHist.authenticators, so one routine reading
        /// name/value pairs serves both levels.
        /// </summary>
        public List<Authenticator_PaymentHist> authenticators { get; set; }
        public string payment_type { get; set; }
        public string txn_date_time { get; set; }
        public string biller_approval_code { get; set; }
        public string biller_status { get; set; }
        public PaymentAccount_PaymentHist payment_account { get; set; }
        public List<Billlist_PaymentHist> billlist { get; set; }
        public string payment_status { get; set; }
        /// <summary>
        /// debit_amount, payment_amount and the two convenience fees are separate strings that this
        /// type does not relate. Any sum has to be parsed and computed by the caller.
        /// </summary>
        public string debit_amount { get; set; }
        public string cou_conv_fee { get; set; }
        public string bou_conv_fee { get; set; }
        public string bbps_ref_no { get; set; }
        public List<AdditionalInfo_PaymentHist> additional_info { get; set; }
        public string biller_status_desc { get; set; }
        public string biller_error_code { get; set; }
        public string biller_error_type { get; set; }
    }

    public class AdditionalDetail_PaymentHist
    {
        public string seq { get; set; }
        public string label { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Same two members as Authenticator_PaymentHist but a separate type, so a list of one cannot
    /// be assigned to the other.
    /// </summary>
    public class AdditionalInfo_PaymentHist
    {
        public string parameter_name { get; set; }
        public string value { get; set; }
    }

    public class Authenticator_PaymentHist
    {
        public string parameter_name { get; set; }
        public string value { get; set; }
    }

    public class Billlist_PaymentHist
    {
        public string objectid { get; set; }
        public string billid { get; set; }
        public string billerid { get; set; }
        public string sourceid { get; set; }
        public string customerid { get; set; }
        public List<Authenticator_PaymentHist> authenticators { get; set; }
        public string billnumber { get; set; }
        public string billperiod { get; set; }
        /// <summary>
        /// Per-bill label/value rows. Their seq is a string, so sorting by it needs parsing, since
        /// "10" precedes "2" as text.
        /// </summary>
        public List<AdditionalDetail_PaymentHist> additional_details { get; set; }
        public string validationid { get; set; }
        public string customer_name { get; set; }
        public string billduedate { get; set; }
        public string billdate { get; set; }
        public string billamount { get; set; }
    }

    public class PaymentAccount_PaymentHist
    {
        public string objectid { get; set; }
        public string payment_method { get; set; }
        public string account_number { get; set; }
        public string ifsc { get; set; }
    }
}
