/*
 * Offers both a single FateOfChqDto and a list of them, so a reader has to check which one was
 * filled.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsFateOfChqResponse
    {
        public FateOfChqDto FateOfChqDto  { get; set; }
        public List<FateOfChqDto> lstFateOfChqDto { get; set; }
        public ResponseStatus ResponseStatus { get; set; }

    }
}
