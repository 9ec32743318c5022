/*
 * Filters billers by category id, coverage and biller name; the response returns a list of Biller
 * entries with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetBillersByCategoryRequest
    {
        public string CategoryId { get; set; }
        public string Coverage { get; set; }
        public string BillerName { get; set; }
    }

    public class FSwitchGetBillersByCategoryResponse
    {
        public List<Biller> Billers { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
