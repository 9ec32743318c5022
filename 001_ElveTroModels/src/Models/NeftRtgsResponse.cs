/*
 * Response whose NeftRtgsDto property holds NeftRtgsList rows, alongside a status.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class NeftRtgsResponse
    {
        public List<NeftRtgsList> NeftRtgsDto { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
