/*
 * Carry a make-payment reply with the same fields as CCAvenueExtBillPayResponse, but with
 * lower-camel property names and no XML attributes. Input parameters nest as inputParams.input, a
 * list of name/value pairs, and errorInfo wraps one error.
 */
using System.Collections.Generic;

namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueMakePaymentResponse
    {
        public string responseCode { get; set; }
        public string responseReason { get; set; }
        public string txnRefId { get; set; }
        public string approvalRefNumber { get; set; }
        public string txnRespType { get; set; }
        public CCAvenueMakePaymentInputParams inputParams { get; set; }
        public string custConvFee { get; set; }
        public string respAmount { get; set; }
        public string respBillDate { get; set; }
        public string respBillNumber { get; set; }
        public string respBillPeriod { get; set; }
        public string respCustomerName { get; set; }
        public string respDueDate { get; set; }
        public CCAvenueMakePaymentErrorInfo errorInfo { get; set; }
    }

    public class CCAvenueMakePaymentError
    {
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
    }

    public class CCAvenueMakePaymentErrorInfo
    {
        /// <summary>
        /// Typed as the namespace-level Error from the ExtBillPay models, which exposes ErrorCode
        /// and ErrorMessage. CCAvenueMakePaymentError holds the same two values under lower-case
        /// names.
        /// </summary>
        public Error error { get; set; }
    }

    public class CCAvenueMakePaymentInput
    {
        public string paramName { get; set; }
        public string paramValue { get; set; }
    }

    public class CCAvenueMakePaymentInputParams
    {
        public List<CCAvenueMakePaymentInput> input { get; set; }
    }
}
