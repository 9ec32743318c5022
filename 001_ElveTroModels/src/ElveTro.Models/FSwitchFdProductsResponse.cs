/*
 * Returns the available FD products as a list.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchFdProductsResponse
    {
        public List<FSwitchFdProducts> Products { get; set; }
    }
}
