/*
 * Models the receipt download reply. RRBBBPSDownloadResponse wraps downrecresp, which holds
 * response codes and a TxnList of TxnDetail_DownRec entries.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace ElveTro.Models.RRBBBPS
{
    public class RRBBBPSDownloadResponse
    {
        [XmlElement(ElementName = "downrecresp")]
        public downrecresp downrecresp { get; set; }
    }


    [XmlRoot(ElementName = "downrecresp")]
    public class downrecresp
    {
        /// <summary>
        /// Each ElementName equals its property name, so the XML tags stay fixed even if a property
        /// is renamed.
        /// </summary>
        [XmlElement(ElementName = "msgid")]
        public string msgid { get; set; }
        [XmlElement(ElementName = "TxnList")]
        public TxnList_DownloadRec TxnList { get; set; }
        [XmlElement(ElementName = "respcode")]
        public string respcode { get; set; }
        [XmlElement(ElementName = "respreason")]
        public string respreason { get; set; }
        [XmlElement(ElementName = "refid")]
        public string refid { get; set; }
        [XmlElement(ElementName = "resptime")]
        public string resptime { get; set; }
    }


    [XmlRoot(ElementName = "TxnList")]
    public class TxnList_DownloadRec
    {
        /// <summary>
        /// Entries are repeated TxnDetail elements directly inside the single TxnList element.
        /// </summary>
        [XmlElement(ElementName = "TxnDetail")]
        public List<TxnDetail_DownRec> TxnDetail { get; set; }
    }

}
