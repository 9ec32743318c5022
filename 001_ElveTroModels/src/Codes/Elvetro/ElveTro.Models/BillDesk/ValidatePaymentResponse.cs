/*
 * Mirrors a payment validation reply: object, source, customer, validation and biller identifiers,
 * validation and expiry date strings, currency and flags, plus lists of authenticators, validation
 * details, extra info, bills and plans. Renaming a property changes the name it maps under in
 * name-based serialization.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BillDesk
{
    public class ValidatePaymentResponse
    {
        public string objectid { get; set; }
        public string sourceid { get; set; }
        public string customerid { get; set; }
        public string validationid { get; set; }
        /// <summary>
        /// Dates stay strings, so parse them before comparing validation_date with valid_until.
        /// </summary>
        public string validation_date { get; set; }
        public string valid_until { get; set; }
        public string billeraccountid { get; set; }
        public string billerid { get; set; }
        public string biller_name { get; set; }
        public string biller_category { get; set; }
        public string currency { get; set; }
        public List<AuthenticatorValidatePayment> authenticators { get; set; }
        public string pay_multiple_bills { get; set; }
        public string sitxn { get; set; }
        public List<AdditionalValidationDetailValidatePayment> additional_validation_details { get; set; }
        public List<AdditionalInfoValidatePayment> additional_info { get; set; }
        public List<BilllistValidatePayment> billlist { get; set; }
        public List<PlanlistValidatePayment> planlist { get; set; }
    }
}
