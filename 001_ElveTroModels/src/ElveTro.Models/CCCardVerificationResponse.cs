/*
 * Wraps a list of CardVerificationDetails with a ResponseStatus, a records flag and a record
 * count.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CCCardVerificationResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<CardVerificationDetails> carddetails { get; set; }
        public string RecordsFlag { get; set; }
        /// <summary>
        /// Set independently of carddetails, so it need not equal carddetails.Count.
        /// </summary>
        public int NoofRecords { get; set; }
    }
}
