/*
 * Maps a billFetchResponse XML document onto classes for XmlSerializer. The root holds a response
 * code, the echoed input parameters, the biller's bill data with its amount options, extra info
 * pairs and an error block. Each nested class gets its element names from the XmlElement
 * attributes on the properties that hold it. Every value, including amounts and dates, stays a
 * string, so any parsing happens wherever the result is used.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElveTro.Models.CCAvenueBBPS
{
    [XmlRoot(ElementName = "billFetchResponse")]
    public class CCAvenueBillFetchResponse
    {
        [XmlElement(ElementName = "responseCode")]
        public string ResponseCode { get; set; }
        /// <summary>
        /// Stays null when the inputParams element is absent, so walking Input without a null check
        /// would throw.
        /// </summary>
        [XmlElement(ElementName = "inputParams")]
        public CCAvenueInputParams InputParams { get; set; }
        [XmlElement(ElementName = "billerResponse")]
        public CCAvenueBillerResponse BillerResponse { get; set; }
        [XmlElement(ElementName = "additionalInfo")]
        public CCAvenueAdditionalInfo AdditionalInfo { get; set; }
        [XmlElement(ElementName = "errorInfo")]
        public CCAvenueErrorInfo ErrorInfo { get; set; }
        /// <summary>
        /// Has no XmlElement attribute, so XmlSerializer reads and writes it as an element named
        /// referenceId, the property name exactly as written.
        /// </summary>
        public string referenceId { get; set; }
    }

    /// <summary>
    /// XmlRoot here applies only when this class is serialized on its own; when it is a property
    /// value, the element name comes from the XmlElement on that property.
    /// </summary>
    [XmlRoot(ElementName = "inputParams")]
    public class CCAvenueInputParams
    {
        /// <summary>
        /// XmlElement on a list makes the items repeat directly inside inputParams with no wrapper
        /// element, e.g. two input elements become a list of two.
        /// </summary>
        [XmlElement(ElementName = "input")]
        public List<CCAvenueInput> Input { get; set; }
    }

    [XmlRoot(ElementName = "input")]
    public class CCAvenueInput
    {
        [XmlElement(ElementName = "paramName")]
        public string ParamName { get; set; }
        [XmlElement(ElementName = "paramValue")]
        public string ParamValue { get; set; }
    }

    [XmlRoot(ElementName = "billerResponse")]
    public class CCAvenueBillerResponse
    {
        /// <summary>
        /// Options repeat as option elements straight under amountOptions, each an amount name with
        /// its value as text.
        /// </summary>
        [XmlElement(ElementName = "amountOptions")]
        public CCAvenueAmountOptions AmountOptions { get; set; }
        [XmlElement(ElementName = "billAmount")]
        public string BillAmount { get; set; }
        [XmlElement(ElementName = "billDate")]
        public string BillDate { get; set; }
        [XmlElement(ElementName = "billNumber")]
        public string BillNumber { get; set; }
        [XmlElement(ElementName = "billPeriod")]
        public string BillPeriod { get; set; }
        [XmlElement(ElementName = "customerName")]
        public string CustomerName { get; set; }
        [XmlElement(ElementName = "dueDate")]
        public string DueDate { get; set; }
    }

    [XmlRoot(ElementName = "additionalInfo")]
    public class CCAvenueAdditionalInfo
    {
        [XmlElement(ElementName = "info")]
        public List<CCAvenueInfo> Info { get; set; }
    }

    [XmlRoot(ElementName = "info")]
    public class CCAvenueInfo
    {
        [XmlElement(ElementName = "infoName")]
        public string InfoName { get; set; }
        [XmlElement(ElementName = "infoValue")]
        public string InfoValue { get; set; }
    }

    [XmlRoot(ElementName = "errorInfo")]
    public class CCAvenueErrorInfo
    {
        /// <summary>
        /// Holds a single error; CCAvenueErrorInfo is also reused by the complaint registration and
        /// tracking responses.
        /// </summary>
        [XmlElement(ElementName = "error")]
        public CCAvenueError Error { get; set; }
    }

    [XmlRoot(ElementName = "amountOptions")]
    public class CCAvenueAmountOptions
    {
        [XmlElement(ElementName = "option")]
        public List<CCAvenueOption> Option { get; set; }
    }

    [XmlRoot(ElementName = "option")]
    public class CCAvenueOption
    {
        [XmlElement(ElementName = "amountName")]
        public string AmountName { get; set; }
        [XmlElement(ElementName = "amountValue")]
        public string AmountValue { get; set; }
    }

    [XmlRoot(ElementName = "error")]
    public class CCAvenueError
    {
        [XmlElement(ElementName = "errorCode")]
        public string ErrorCode { get; set; }
        [XmlElement(ElementName = "errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
