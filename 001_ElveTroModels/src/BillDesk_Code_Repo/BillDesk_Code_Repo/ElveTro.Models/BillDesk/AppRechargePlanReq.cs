/*
 * Carry a recharge-plan lookup. AppRechargePlanReq holds the biller id, mobile number and customer
 * number. AppRetrieveRechargePlanResp returns a list of RechargeDetails plans next to one
 * Errordetails block. Each plan nests its own additional_info list of name/value pairs. Every
 * value, amount and validity included, is a string, so nothing is parsed when an object is filled.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BillDesk
{
    public class AppRechargePlanReq
    {
        public string billerid { get; set; }
        public string mobileNo { get; set; }
        public string custno { get; set; }

    }
    public class AdditionalInfoRechargePlan
    {
        public string parameter_name { get; set; }
        public string value { get; set; }
    }

    public class RechargeDetails
    {
        public string planid { get; set; }
        public string objectid { get; set; }
        public string billerid { get; set; }
        public string biller_name { get; set; }
        public string biller_category { get; set; }
        public string circle_name { get; set; }
        public string circleid { get; set; }
        public string plan_category_name { get; set; }
        public string talktime { get; set; }
        public string amount { get; set; }
        public string validity { get; set; }
        public string plan_description { get; set; }
        /// <summary>
        /// Open-ended name/value pairs, so extra plan attributes fit without new properties. It
        /// holds null unless something sets it.
        /// </summary>
        public List<AdditionalInfoRechargePlan> additional_info { get; set; }
        public string top_plan { get; set; }
        public string plan_created_on { get; set; }
        public string plan_status { get; set; }
    }
    public class AppRetrieveRechargePlanResp
    {
        public List<RechargeDetails> details { get; set; }
        /// <summary>
        /// Sits beside details rather than replacing it, so a reader of this response looks at both
        /// members.
        /// </summary>
        public Errordetails errorDetails { get; set; }
    }
    public class Errordetails
    {
        public string status { get; set; }
        public string error_type { get; set; }
        public string error_code { get; set; }
        public string ResponseCode { get; set; }
        public string message { get; set; }
    }
}
