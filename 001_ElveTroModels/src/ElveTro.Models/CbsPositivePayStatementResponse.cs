/*
 * Returns positive pay statement records, held in PositivePayStatementDto, with a ResponseStatus.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsPositivePayStatementResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<PositivePayStatementRecord> PositivePayStatementDto { get; set; }
    }
}
