/*
 * Gathers the inputs of a bill payment call as strings, such as fetch status and reference, split
 * and quick pay flags, amounts, fees and payment method. It also nests customer parameters, a
 * biller response object and extra info.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BBPS
{
    public  class FSwitchBillPaymentRequest
    {

        public string Billfetchstatus { get; set; }
        public  string BillPayatmpt { get; set; }

        public string FetchRefid { get; set; }

        public string Mobile { get; set; }


        public string SplitPay { get; set; }

        public string SplitAmt { get; set; }
       
        public string Quickpay { get; set; }
        public  string Amount { get; set; }
        public string Convfee { get; set; }
        public string CouconvFee { get; set; }
        public string PaymentMethod { get; set; }
        public string Paymentvalue { get; set; }
        public string billerid { get; set; }
       
        public string tranid { get; set; }
        public List<CustomerParamBillPay> CustParambillpayment { get; set; }
        public BillPaymentBillerRes BillPaymentBillerRes { get; set; }
        /// <summary>
        /// Wraps a list of AdditionalInfo name–value pairs, and both the wrapper and its list stay
        /// null until assigned.
        /// </summary>
        public AdditionalRRB AdditionalInfoBBPS { get; set; }
    }

    public class AdditionalRRB
    {
        public List<AdditionalInfo> additionBBPS { get; set; }
    }

    public class CustomerParamBillPay
    {
        public string paramName { get; set; }
        public string paramValue { get; set; }
    }



}
