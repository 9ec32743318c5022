/*
 * Returns a RefNo, a lowercase-named responseStatus and a list of ProductCode entries.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsETDAProductCodeResponse
    {
        public string RefNo { get; set; }
        public ResponseStatus responseStatus { get; set; }

        public List<ProductCode> productCodes { get; set; }

    }
    
    /// <summary>
    /// Each entry pairs a ProdCode with a ProdName.
    /// </summary>
    public class ProductCode
    {
        public string ProdCode { get; set; }
        public string ProdName { get; set; }
    }

}
