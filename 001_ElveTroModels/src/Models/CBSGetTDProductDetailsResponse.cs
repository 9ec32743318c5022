/*
 * The request sends lbrCode, accountNo and RequestType, all as strings. The response carries
 * responseCode, responseMessage and a list of ProductResponse rows.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CBSGetTDProductDetailsRequest
    {
        public string lbrCode { get; set; }
        public string accountNo { get; set; }
        public string RequestType { get; set; }
    }
    public class CBSGetTDProductDetailsResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public List<ProductResponse> response { get; set; }
    }

    /// <summary>
    /// minPeriod and maxPeriod are strings with no unit of their own beside periodType, while
    /// MinDepAmt and MaxDepAmt are doubles that read 0 if never set.
    /// </summary>
    public class ProductResponse
    {
        public string prodCode { get; set; }
        public string prodDesc { get; set; }
        public string numProdCode { get; set; }
        public string periodType { get; set; }
        public string minPeriod { get; set; }
        public string maxPeriod { get; set; }
        public string PayOutType { get; set; }
        public double MinDepAmt { get; set; }
        public double MaxDepAmt { get; set; }
    }

}
