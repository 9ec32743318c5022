/*
 * Describes the parameter set returned for one biller. It holds a list of CustParam field rules,
 * an optional CustParamGrp of grouped inputs, a list of PaymentMode limits, and flat string flags
 * plus RespCode and RespMsg. None of the collections is initialised, so an absent list reads as
 * null rather than empty.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class BBPSGetParameterResponse
    {
        public List<CustParam> custParams { get; set; }
        public CustParamGrp CustParamGrp { get; set; }
        public string BillerMode { get; set; }
        public string BillerAcceptsAdhoc { get; set; }
        public string ParentBiller { get; set; }
        public string ParentBillerID { get; set; }
        public string BillerOwnerShop { get; set; }
        public string BillerCoverage { get; set; }
        /// <summary>
        /// FetchRequired, AmountExactness and the other flags are plain strings with no allowed set
        /// of values, so any comparison depends on the exact text received.
        /// </summary>
        public string FetchRequired { get; set; }
        public string AmountExactness { get; set; }
        public string SupportBillValidation { get; set; }
        public string BillerEffectiveFrom { get; set; }
        public string BillerEffectiveTo { get; set; }
        public List<PaymentMode> paymentMode { get; set; }
        public string ChannelMinLimit { get; set; }
        public string AmountBreakUp { get; set; }
        public string RespCode { get; set; }
        public string RespMsg { get; set; }
        public string Refid { get; set; }
    }

    public class CustParam
    {
        public string ParamName { get; set; }
        public string ParamType { get; set; }
        /// <summary>
        /// Mandatory is a bool that defaults to false, and Optional is a separate string. MinLength
        /// and MaxLength default to 0, and nothing here checks MinLength &lt;= MaxLength or applies
        /// Regex.
        /// </summary>
        public bool Mandatory { get; set; }
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        public string Optional { get; set; }
        public string DataType { get; set; }
        public string Regex { get; set; }
        public string Values { get; set; }
    }

    public class CustParamGrp
    {
        public List<GroupParam> groupParams { get; set; }
        public string Param { get; set; }
    }

    public class GroupParam
    {
        public string input { get; set; }
        public string name { get; set; }
    }

    public class PaymentMode
    {
        public string minLimit { get; set; }
        public string mode { get; set; }
    }
}
