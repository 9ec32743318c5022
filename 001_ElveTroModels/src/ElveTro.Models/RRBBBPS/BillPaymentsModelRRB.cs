/*
 * Maps a TxnDetail XML element whose bill and transaction details arrive only as attributes, each
 * named with a leading underscore, e.g. _customerName, so XmlSerializer reads no child elements
 * into this class.
 */
using System.Xml.Serialization;

namespace ElveTro.Models.RRBBBPS
{
    [XmlRoot(ElementName = "TxnDetail")]
    public class TxnDetail_DownRec
    {
        [XmlAttribute(AttributeName = "_customerName")]
        public string customerName { get; set; }
        [XmlAttribute(AttributeName = "_dueDate")]
        public string dueDate { get; set; }
        [XmlAttribute(AttributeName = "_billDate")]
        public string billDate { get; set; }
        [XmlAttribute(AttributeName = "_billNumber")]
        public string billNumber { get; set; }
        [XmlAttribute(AttributeName = "_billPeriod")]
        public string billPeriod { get; set; }
        [XmlAttribute(AttributeName = "_billerName")]
        public string billerName { get; set; }
        [XmlAttribute(AttributeName = "_billerCategory")]
        public string billerCategory { get; set; }
        [XmlAttribute(AttributeName = "_txnReferenceId")]
        public string txnReferenceId { get; set; }
        [XmlAttribute(AttributeName = "_txnStatus")]
        public string txnStatus { get; set; }
        /// <summary>
        /// Read from the _ts attribute and kept as an unparsed string.
        /// </summary>
        [XmlAttribute(AttributeName = "_ts")]
        public string ts { get; set; }
    }
}
