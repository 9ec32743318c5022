/*
 * Returns an LbrCode and PrdAcctID pair together with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsApiGet32DigResponse
    {
        public string LbrCode { get; set; }
        public string PrdAcctID { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
