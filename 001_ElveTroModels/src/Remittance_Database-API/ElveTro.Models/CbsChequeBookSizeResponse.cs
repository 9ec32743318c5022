/*
 * Returns a list of cheque book size options with a ResponseStatus. Each row holds product,
 * module, instrument and book values as strings.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CBSChequeBookSizeResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<ChequeBookSizeResponseList> chequebooksizeresponse { get; set; }
    }


    /// <summary>
    /// ModuleType and InstrumentType are strings here, though the size request sends them as ints.
    /// </summary>
    public class ChequeBookSizeResponseList
    {
        public string ProductCode { get; set; }
        public string ProductDescription { get; set; }
        public string ModuleType { get; set; }
        public string InstrumentType { get; set; }
        public string BookSize { get; set; }
        public string NoofBooks { get; set; }
        public string ChqbookYN { get; set; }
    }
}
