/*
 * Hold a transaction status reply: code, reason, a list of TxnList rows and an errorInfo. Only
 * ErrorInfo names an XML element. Under XmlSerializer the other members use their property names,
 * such as ResponseCode and TxnList, as element names.
 */
using System.Collections.Generic;

namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueGetTransactionStatusResponse
    {

        public string ResponseCode { get; set; }

        public string ResponseReason { get; set; }

        public List<TxnList> TxnList { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName ="errorInfo")]
        public CCAvenueErrorInfo ErrorInfo { get; set; }

    }

    public class TxnList
    {
        public string AgentId { get; set; }
        public string Amount { get; set; }
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string TxnDate { get; set; }
        public string TxnReferenceId { get; set; }
        public string TxnStatus { get; set; }
    }
}
