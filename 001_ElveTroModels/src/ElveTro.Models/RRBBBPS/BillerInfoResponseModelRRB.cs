/*
 * Maps a biller parameter reply: the customer inputs the biller expects with their type, length
 * limits and pattern, parameter groups, biller flags and effective dates, payment modes with their
 * minimum limits, and the response code and reason. Flags such as fetchRequired and
 * billerAcceptsAdhoc, and all limits, stay strings, so callers compare text rather than booleans
 * or numbers.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElveTro.Models.RRBBBPS
{
    [XmlRoot(ElementName = "billerparamresp")]
    public class billerparamresp
    {
        public string msgid { get; set; }
        public List<CustomerParams_RRB> CustomerParams { get; set; }
        public customerParamGroups_RRB customerParamGroups { get; set; }
        public string billerMode { get; set; }
        public string billerAcceptsAdhoc { get; set; }
        public string parentBiller { get; set; }
        public string parentBillerID { get; set; }
        public string billerOwnerShop { get; set; }
        public string billerCoverage { get; set; }
        public string fetchRequired { get; set; }
        public string amountExactness { get; set; }
        public string supportBillValidation { get; set; }
        public string billerEffectiveFrom { get; set; }
        public string billerEffectiveTo { get; set; }
        public string channelMinLimit { get; set; }
        /// <summary>
        /// XmlElement makes each paymentMode element a list item, with no wrapper element around
        /// them.
        /// </summary>
        [XmlElement(ElementName = "paymentMode")]
        public List<paymentMode> paymentMode { get; set; }
        public string amountBreakUp { get; set; }
        public string respcode { get; set; }
        public string respreason { get; set; }
        public string refid { get; set; }
        public string resptime { get; set; }
    }

    public class CustomerParams_RRB
    {
        public string ParamName { get; set; }
        public string ParamType { get; set; }
        public string Mandatory { get; set; }
        /// <summary>
        /// Lengths are strings, so checking an input against them needs parsing first.
        /// </summary>
        public string MinLength { get; set; }
        public string MaxLength { get; set; }
        public string regex { get; set; }
        public string values { get; set; }
        public string dataType { get; set; }
        public string optional { get; set; }
    }

    [XmlRoot(ElementName = "group")]
    public class customerParamGroups_RRB
    {
        public List<group> groups { get; set; }
        public string param { get; set; }
    }

    /// <summary>
    /// Each group holds a name with its input and param strings.
    /// </summary>
    public class group
    {
        public string input { get; set; }
        public string name { get; set; }
        public string param { get; set; }
    }

    [XmlRoot(ElementName = "paymentMode")]
    public class paymentMode
    {
        [XmlAttribute(AttributeName = "@minLimit")]
        [Newtonsoft.Json.JsonProperty("@minLimit")]
        public string minLimit { get; set; }
        [XmlAttribute(AttributeName = "@mode")]
        [Newtonsoft.Json.JsonProperty("@mode")]
        public string mode { get; set; }
    }

}
