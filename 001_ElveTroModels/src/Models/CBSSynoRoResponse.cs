/*
 * The request is keyed by CustomerId; the response echoes customerID and returns a PelreNoDto list
 * named SynoRo.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsSynoRoRequest
    {
        public string CustomerId { get; set; }
    }
    public class CbsSynoRoResponse
    {
        public string customerID { get; set; }
        public List<PelreNoDto> SynoRo { get; set; }
        public ResponseStatus responseStatus { get; set; }
    }

}
