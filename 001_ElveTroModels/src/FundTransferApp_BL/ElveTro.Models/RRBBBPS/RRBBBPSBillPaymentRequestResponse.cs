/*
 * Models the XML request sent for a bill payment and the reply that comes back. XmlSerializer
 * attributes name the request elements, and Json.NET names cover the attribute-style fields.
 * RRBBBPSBillPaymentRequest is the root and nests three parts: a list of CustomerParams name/value
 * pairs, a BillerResponse with bill attributes and Tag pairs, and an AdditionalInfo Tag list. The
 * reply is reached through RRBBBPSBillPaymentResponse.billpaymentresp, whose BillerResponse_Res
 * has the same bill fields but no Tag list. Every value is a string, so amounts and dates pass
 * through unparsed.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElveTro.Models.RRBBBPS
{
    // Bill Payment Request
    [XmlRoot(ElementName = "billpaymentreq")]
    public class RRBBBPSBillPaymentRequest
    {
        /// <summary>
        /// The explicit ElementName fixes each XML tag, so renaming a property here leaves the XML
        /// unchanged. JSON, which has no JsonProperty on these members, would follow the new
        /// property name.
        /// </summary>
        [XmlElement(ElementName = "reqtime")]
        public string reqtime { get; set; }
        [XmlElement(ElementName = "msgid")]
        public string msgid { get; set; }
        [XmlElement(ElementName = "billfetchstatus")]
        public string billfetchstatus { get; set; }
        [XmlElement(ElementName = "billpayatmpt")]
        public string billpayatmpt { get; set; }
        [XmlElement(ElementName = "fetchrefid")]
        public string fetchrefid { get; set; }
        [XmlElement(ElementName = "ip")]
        public string ip { get; set; }
        [XmlElement(ElementName = "channel")]
        public string channel { get; set; }
        [XmlElement(ElementName = "mac")]
        public string mac { get; set; }
        [XmlElement(ElementName = "mobile")]
        public string mobile { get; set; }
        [XmlElement(ElementName = "splitpay")]
        public string splitpay { get; set; }
        [XmlElement(ElementName = "splitamt")]
        public string splitamt { get; set; }
        [XmlElement(ElementName = "quickpay")]
        public string quickpay { get; set; }
        /// <summary>
        /// Amount and the two fee values are kept as the strings supplied; nothing in this class
        /// parses, sums or formats them.
        /// </summary>
        [XmlElement(ElementName = "amount")]
        public string amount { get; set; }
        [XmlElement(ElementName = "convfee")]
        public string convfee { get; set; }
        [XmlElement(ElementName = "couconvfee")]
        public string couconvfee { get; set; }
        /// <summary>
        /// XmlElement on a List writes one CustomerParams element per entry directly inside
        /// billpaymentreq, with no wrapping element. A null or empty list writes none.
        /// </summary>
        [XmlElement(ElementName = "CustomerParams")]
        public List<CustomerParamsPayReqRRB> CustomerParams { get; set; }
        [XmlElement(ElementName = "BillerResponse")]
        public BillerResponse BillerResponse { get; set; }
        [XmlElement(ElementName = "AdditionalInfo")]
        public AdditionalInfo_BillPayment AdditionalInfo { get; set; }
        [XmlElement(ElementName = "paymentmethod")]
        public string paymentmethod { get; set; }
        [XmlElement(ElementName = "paymentvalue")]
        public string paymentvalue { get; set; }
        [XmlElement(ElementName = "billerid")]
        public string billerid { get; set; }
        [XmlElement(ElementName = "tranid")]
        public string tranid { get; set; }
    }

    /// <summary>
    /// XmlRoot applies only when this type is serialized on its own; when it is nested, the
    /// XmlElement name on the owning property decides the tag.
    /// </summary>
    [XmlRoot(ElementName = "CustomerParams")]
    public class CustomerParamsPayReqRRB
    {
        [XmlElement(ElementName = "ParamName"), Newtonsoft.Json.JsonProperty("ParamName")]
        public string ParamName { get; set; }

        [XmlElement(ElementName = "ParamValue"), Newtonsoft.Json.JsonProperty("ParamValue")]
        public string ParamValue { get; set; }
    }

    [XmlRoot(ElementName = "Tag")]
    public class TagPaymentReqBillerRes
    {

        /// <summary>
        /// The "@" names match the keys that Json.NET gives XML attributes when it converts XML to
        /// JSON, so JSON of that form binds to these properties.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "@name"), Newtonsoft.Json.JsonProperty("@name")]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@value"), Newtonsoft.Json.JsonProperty("@value")]
        public string value { get; set; }

    }


    /// <summary>
    /// Same shape as TagPaymentReqBillerRes, but a separate type used by the AdditionalInfo list.
    /// </summary>
    [XmlRoot(ElementName = "Tag")]
    public class TagPaymentReqAdditional
    {

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@name"), Newtonsoft.Json.JsonProperty("@name")]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@value"), Newtonsoft.Json.JsonProperty("@value")]
        public string value { get; set; }

    }


    /// <summary>
    /// The bill details are attributes on the element, while the Tag pairs are repeated child
    /// elements under it.
    /// </summary>
    [XmlRoot(ElementName = "BillerResponse")]
    public class BillerResponse
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName = "@customerName"), Newtonsoft.Json.JsonProperty("@customerName")]
        public string customerName { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@amount"), Newtonsoft.Json.JsonProperty("@amount")]
        public string amount { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@dueDate"), Newtonsoft.Json.JsonProperty("@dueDate")]
        public string dueDate { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@billDate"), Newtonsoft.Json.JsonProperty("@billDate")]
        public string billDate { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@billNumber"), Newtonsoft.Json.JsonProperty("@billNumber")]
        public string billNumber { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@billPeriod"), Newtonsoft.Json.JsonProperty("@billPeriod")]
        public string billPeriod { get; set; }

        [XmlElement(ElementName = "Tag")]
        public List<TagPaymentReqBillerRes> Tag { get; set; }

    }

    [XmlRoot(ElementName = "AdditionalInfo")]
    public class AdditionalInfo_BillPayment
    {
        [XmlElement(ElementName = "Tag")]
        public List<TagPaymentReqAdditional> Tag { get; set; }
    }


    // Bill Payment Response
    public class RRBBBPSBillPaymentResponse
    {
        /// <summary>
        /// Reply JSON must nest its values under a top-level billpaymentresp key; otherwise this
        /// property stays null.
        /// </summary>
        public billpaymentresp billpaymentresp { get; set; }
    }


    public class billpaymentresp
    {
        public string msgid { get; set; }
        /// <summary>
        /// Typed as BillerResponse_Res, which has no Tag list, so any Tag entries in a reply are
        /// not kept when it is deserialized.
        /// </summary>
        public BillerResponse_Res BillerResponse { get; set; }
        public string respcode { get; set; }
        public string respreason { get; set; }
        public string tranrefid { get; set; }
        public string refid { get; set; }
        public string resptime { get; set; }
    }

    
    public class BillerResponse_Res
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName = "@customerName"), Newtonsoft.Json.JsonProperty("@customerName")]
        public string customerName { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@amount"), Newtonsoft.Json.JsonProperty("@amount")]
        public string amount { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@dueDate"), Newtonsoft.Json.JsonProperty("@dueDate")]
        public string dueDate { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@billDate"), Newtonsoft.Json.JsonProperty("@billDate")]
        public string billDate { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@billNumber"), Newtonsoft.Json.JsonProperty("@billNumber")]
        public string billNumber { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@billPeriod"), Newtonsoft.Json.JsonProperty("@billPeriod")]
        public string billPeriod { get; set; }
    }
}
