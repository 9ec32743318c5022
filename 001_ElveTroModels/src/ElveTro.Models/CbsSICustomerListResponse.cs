/*
 * Returns SICustomerlist rows, each holding an amount, remarks, status, number and a data string,
 * alongside a records flag, a record count and a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsSICustomerListResponse
    {
        public List<SICustomerlist> SICustomerlist { get; set; }
        public string RecordsFlag { get; set; }
        public int NoofRecords { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
    /// <summary>
    /// A namespace-level class whose fields are all strings, including the amount.
    /// </summary>
    public class SICustomerlist
    {
        public string SIAmount { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
        public string SINO { get; set; }
        public string data { get; set; }
    }
}
