/*
 * The request carries Account17DigNo, and the response returns the same LbrCode and PrdAcctID pair
 * that CbsGet17DigRequest sends.
 */
namespace ElveTro.Models
{

    public class CbsGet32DigRequest
    {
        public string Account17DigNo { get; set; }
    }
    public class CbsGet32DigResponse
    {
        public int LbrCode { get; set; }
        public string PrdAcctID { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
