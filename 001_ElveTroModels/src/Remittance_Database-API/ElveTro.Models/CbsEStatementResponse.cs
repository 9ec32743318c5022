/*
 * Pairs an EStatementDto with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsEStatementResponse
    {
        public EStatementDto EStatementDto { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
