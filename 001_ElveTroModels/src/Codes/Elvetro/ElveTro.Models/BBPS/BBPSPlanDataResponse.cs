/*
 * Carries a plan list reply: a response code, a message and plan entries in which every field,
 * including the amount, is a string.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BBPS
{
    public class BBPSPlanDataResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<PlanData> PlanDataList { get; set; }
    }

    public class PlanData
    {
        public string PLANID { get; set; }
        public string CATEGORYTYPE { get; set; }
        /// <summary>
        /// This is text, not a number, so parse it before sorting or totalling plans.
        /// </summary>
        public string AMOUNT { get; set; }
        public string PLANDESCRIPTION { get; set; }
        public string TYPE { get; set; }
        public string TALKTIME { get; set; }
        public string VALIDITY { get; set; }
        public string DATA { get; set; }
    }
}
