/*
 * Models the complaint reply that lists transactions. RRBBBPSComplaintResponse.complaintresp holds
 * response codes and a TxnList. Each TxnDetail entry in that list gives date, biller name and
 * category, status, amount, CCF and reference id.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElveTro.Models.RRBBBPS
{
    public class RRBBBPSComplaintResponse
    {
        public complaintresp complaintresp { get; set; }
    }

    /// <summary>
    /// Members without attributes bind by property name in both XML and JSON, so renaming one
    /// changes the key it reads.
    /// </summary>
    public class complaintresp
    {
        public string msgid { get; set; }
        /// <summary>
        /// TxnList appears once as an element. Inside it, each TxnDetail_Compl is a repeated
        /// TxnDetail element with no further wrapper.
        /// </summary>
        [XmlElement(ElementName = "TxnList")]
        public TxnList_Compl TxnList { get; set; }
        public string respcode { get; set; }
        public string respreason { get; set; }
        public string refid { get; set; }
        public string resptime { get; set; }
    }

    [XmlRoot(ElementName = "TxnList")]
    public class TxnList_Compl
    {
        [XmlElement(ElementName = "TxnDetail")]
        public List<TxnDetail_Compl> TxnDetail { get; set; }
    }

    [XmlRoot(ElementName = "TxnDetail")]
    public class TxnDetail_Compl
    {
        /// <summary>
        /// Attribute names carry the "@" prefix used by Json.NET's XML-to-JSON output. Amount and
        /// CCF remain strings here.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "@txnDate"), Newtonsoft.Json.JsonProperty("@txnDate")]
        public string txnDate { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@billerName"), Newtonsoft.Json.JsonProperty("@billerName")]
        public string billerName { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@billerCategory"), Newtonsoft.Json.JsonProperty("@billerCategory")]
        public string billerCategory { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@txnStatus"), Newtonsoft.Json.JsonProperty("@txnStatus")]
        public string txnStatus { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@amount"), Newtonsoft.Json.JsonProperty("@amount")]
        public string amount { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@CCF"), Newtonsoft.Json.JsonProperty("@CCF")]
        public string CCF { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@txnReferenceId"), Newtonsoft.Json.JsonProperty("@txnReferenceId")]
        public string txnReferenceId { get; set; }


    }
}
