/*
 * Request to fetch a biller account for a mobile number and biller id. Each biller-specific input
 * travels as a name/value pair.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchBillerFetchAccountRequest
    {
        public string Mobile { get; set; }
        public string BillerId { get; set; }
        public List<CustomerParam> Params { get; set; }

    }

    /// <summary>
    /// One biller input. Paramname is the key and paramValue is the value entered for it.
    /// </summary>
    public class CustomerParam
    {
        public string Paramname { get; set; }
        public string paramValue { get; set; }
    }

}
