/*
 * The response reports its outcome in plain responseCode and responseMessage strings instead of a
 * ResponseStatus, and carries a list of fdintrateresponse rows.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CBSGetFdIntRateResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public List<fdintrateresponse> response { get; set; }
    }

    /// <summary>
    /// Days, Months and IntRate are strings, so any sort or comparison by term or rate has to parse
    /// each value first.
    /// </summary>
    public class fdintrateresponse
    {
        public string PrdCd { get; set; }
        public string IntEffDt { get; set; }
        public string SrNo { get; set; }
        public string Days { get; set; }
        public string Months { get; set; }
        public string IntRate { get; set; }
    }
}
