/*
 * Map the XML transactionStatusResp reply: response code and reason, a list of transaction rows, a
 * referenceId and errorInfo. Each ResponseTxnList row holds agent, amount, biller id, date,
 * reference and status as strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElveTro.Models.CCAvenueBBPS
{
    [System.Xml.Serialization.XmlRoot(ElementName = "transactionStatusResp")]

    public class CCAvenueTransactionStatusResponse
    {
        [System.Xml.Serialization.XmlElement(ElementName = "responseCode")]
        public string ResponseCode { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName ="responseReason")]
        public string ResponseReason { get; set; }
        /// <summary>
        /// XmlElement on a list flattens it: each txnList element sits directly under the root, so
        /// two sibling txnList elements give a list of two.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "txnList")]
        public List<ResponseTxnList> TxnList { get; set; }
        /// <summary>
        /// No attribute here, so XmlSerializer reads an element named exactly referenceId.
        /// </summary>
        public string referenceId { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "errorInfo")]
        public CCAvenueErrorInfo ErrorInfo { get; set; }
    }


    /// <summary>
    /// Unlike TxnList in the status-response models, this row has no BillerName.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "txnList")]
    public class ResponseTxnList
    {
        [System.Xml.Serialization.XmlElement(ElementName = "agentId")]
        public string AgentId { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "amount")]
        public string Amount { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "billerId")]
        public string BillerId { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "txnDate")]
        public string TxnDate { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "txnReferenceId")]
        public string TxnReferenceId { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "txnStatus")]
        public string TxnStatus { get; set; }
    }

    
}
