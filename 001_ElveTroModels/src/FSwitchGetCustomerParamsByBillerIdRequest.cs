/*
 * Requests customer parameters for a biller id; the response returns a CustomerParams list with a
 * ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetCustomerParamsByBillerIdRequest
    {
        public string billerId { get; set; }
    }

    public class FSwitchGetCustomerParamsByBillerIdResponse
    {
        public List<CustomerParams> CustomerParams { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
