/*
 * Returns a ResponseStatus with Sino, Active_DeActive, Si_Amount, Remarks and YesFlag, all as
 * strings.
 */
namespace ElveTro.Models
{
    public class CbsSocialServiceInqResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public string Sino { get; set; }
        public string Active_DeActive { get; set; }
        public string Si_Amount { get; set; }
        public string Remarks { get; set; }
        public string YesFlag { get; set; }
    }
}
