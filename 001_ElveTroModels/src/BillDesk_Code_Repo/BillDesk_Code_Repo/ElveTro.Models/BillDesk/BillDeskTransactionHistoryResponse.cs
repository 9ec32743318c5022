/*
 * Declare a transaction-history record with the same members as
 * BillDeskTransactionHistoryByPaymentIDResponse, except that its nested lists and payment_account
 * use the TransactionHist5 types. AdditionalDetail_TransactionHist5 is declared here as a
 * seq/label/value row like AdditionalDetail_PaymentHist. All values are strings.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BillDesk
{
    public class BillDeskTransactionHistoryResponse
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
        /// The TransactionHist5 element types differ from the PaymentHist ones, so records of the
        /// two response classes cannot share lists without copying.
        /// </summary>
        public List<Authenticator_TransactionHist5> authenticators { get; set; }
        public string payment_type { get; set; }
        public string txn_date_time { get; set; }
        public string biller_approval_code { get; set; }
        public string biller_status { get; set; }
        public PaymentAccount_TransactionHist5 payment_account { get; set; }
        public List<Billlist_TransactionHist5> billlist { get; set; }
        public string payment_status { get; set; }
        public string debit_amount { get; set; }
        public string cou_conv_fee { get; set; }
        public string bou_conv_fee { get; set; }
        public string bbps_ref_no { get; set; }
        public List<AdditionalInfo_TransactionHist5> additional_info { get; set; }
        public string biller_status_desc { get; set; }
        public string biller_error_code { get; set; }
        public string biller_error_type { get; set; }
    }

    public class AdditionalDetail_TransactionHist5
    {
        /// <summary>
        /// seq is text, so ordering rows by it needs numeric parsing first.
        /// </summary>
        public string seq { get; set; }
        public string label { get; set; }
        public string value { get; set; }
    }
}
