/*
 * Returns pick-up entries as key and value pairs, plus an untyped response object and a
 * ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsPickupListResponse
    {
        public List<PickUpList> PickUpList { get; set; }
        /// <summary>
        /// Typed as object, so callers must cast or inspect it before use.
        /// </summary>
        public object responseobject { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
    public class PickUpList
    {
        public string Key { get; set; }
        public string value { get; set; }
    }
}
