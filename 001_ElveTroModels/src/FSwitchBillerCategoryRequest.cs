/*
 * Pairs a keyed biller category request with its response, which holds a Category list and a
 * ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchBillerCategoryRequest
    {
        public string Key { get; set; }
    }

    public class FSwitchBillerCategoryResponse
    {
        public List<Category> Categories { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
