/*
 * Returns the account holder's name and address, branch, city, pin code and total interest for a
 * certificate, plus one TxnDetails entry per listed transaction; every value, including the
 * amounts and dates, is a string.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CBSSBACertificateResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public string acctName { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string BranchName { get; set; }
        public string CityName { get; set; }
        public string pinCode { get; set; }
        public string totalIntAmount { get; set; }
        /// <summary>
        /// Null until a caller or deserializer assigns it, because no empty list is created by
        /// default.
        /// </summary>
        public List<TxnDetails> txnDetails { get; set; }

        /// <summary>
        /// Nested, so code outside this class names it CBSSBACertificateResponse.TxnDetails.
        /// </summary>
        public class TxnDetails
        {
            public string txndate { get; set; }
            public string narration { get; set; }
            public string intAmount { get; set; }
        }
    }
}
