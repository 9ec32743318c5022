/*
 * Returns cheque book orders as ViewCheckBookRequestRes rows, together with a status object.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsViewChequeBookResponse
    {
        public List<ViewCheckBookRequestRes> ViewCheckBookRequestRes { get; set; }
        /// <summary>
        /// Named responseStatus in lower camel case, unlike the ResponseStatus property on the
        /// other responses.
        /// </summary>
        public ResponseStatus responseStatus { get; set; }
    }
    /// <summary>
    /// Every field, including LeafCount and CreationDate, is a string.
    /// </summary>
    public class ViewCheckBookRequestRes
    {
        public string ChkOrdID { get; set; }
        public string AcctNo { get; set; }
        public string CreationDate { get; set; }
        public string ChkOrdStatus { get; set; }
        public string StatusDesc { get; set; }
        public string LeafCount { get; set; }
    }
}
