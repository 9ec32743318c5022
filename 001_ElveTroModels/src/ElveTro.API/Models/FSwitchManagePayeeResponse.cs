/*
 * Response pairing a list of FSwitchPayeeRecord entries with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchManagePayeeResponse
    {
        public List<FSwitchPayeeRecord> PayeeList { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
