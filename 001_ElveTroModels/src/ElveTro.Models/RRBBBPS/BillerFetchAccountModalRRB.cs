/*
 * Builds a biller account fetch request from message, device and channel details plus a list of
 * customer parameter name-value pairs, and wraps the reply in an object whose single billfetchresp
 * property holds the parsed fetch response.
 */
using System.Collections.Generic;

namespace ElveTro.Models.RRBBBPS
{
    public class RRBBillerFetchAccountRequest
    {
        public string msgid { get; set; }
        public string ip { get; set; }
        public string channel { get; set; }
        public string mac { get; set; }
        public string mobile { get; set; }
        public string imei { get; set; }
        public string os { get; set; }
        public string app { get; set; }
        public List<CustomerParam_RRB> CustomerParams { get; set; }
        public string billerid { get; set; }
        public string reqtime { get; set; }
    }

    public class CustomerParam_RRB
    {
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
    }

    public class RRBBillerFetchAccountResonse
    {
        public billfetchresp billfetchresp { get; set; }
    }



}
