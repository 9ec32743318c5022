/*
 * Carries everything a bill payment call sends: device and customer details, the biller, amount,
 * currency, fee and payment flags, the input parameters, and bill data and extra info in the shape
 * of a fetch result. These classes carry no XML attributes, so they serialize under their property
 * names as written. All amounts and flags are strings.
 */
using System.Collections.Generic;

namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueBillPaymentsRequest
    {
        public string BillerAdhoc { get; set; }
        public string DeviceIp { get; set; }
        public string Imei { get; set; }
        public string os { get; set; }
        public string CustomerMobile { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerAdhaar { get; set; }
        public string CustomerPan { get; set; }
        public string BillerId { get; set; }
        public string Amount { get; set; }
        public string Currency { get; set; }
        public string CustConvFee { get; set; }
        public string AmountTags { get; set; }
        public string PaymentMode { get; set; }
        public string QuickPay { get; set; }
        public string SplitPay { get; set; }
        public List<Input> input { get; set; }
        public string Remarks { get; set; }
        public string mobileNumber { get; set; }
        public string mmid { get; set; }
        public string referenceId { get; set; }
        public string paymentFlag { get; set; }
        public BillerResponse BillerResponse { get; set; }
        public AdditionalInfo AdditionalInfo { get; set; }
    }

    public class Input
    {
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
    }

    public class BillerResponse
    {
        /// <summary>
        /// Unlike CCAvenueBillerResponse, which has one amount-options block, this is a list of
        /// blocks, each with its own Option list, so a single fetched block has to be wrapped in a
        /// list to fit here.
        /// </summary>
        public List<AmountOptions> AmountOptions { get; set; }
        public string BillAmount { get; set; }
        public string BillDate { get; set; }
        public string BillNumber { get; set; }
        public string BillPeriod { get; set; }
        public string CustomerName { get; set; }
        public string DueDate { get; set; }
    }

    public class AmountOptions
    {
        public List<Option> Option { get; set; }
    }

    public class Option
    {
        public string AmountName { get; set; }
        public string AmountValue { get; set; }
    }

    public class AdditionalInfo
    {
        public List<Info> Info { get; set; }
    }

    public class Info
    {
        public string InfoName { get; set; }
        public string InfoValue { get; set; }
    }

}
