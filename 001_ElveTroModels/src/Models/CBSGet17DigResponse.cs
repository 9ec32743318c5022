/*
 * Request and response for turning LbrCode and PrdAcctID into AcctNo17Dig, the reverse direction
 * of the CbsGet32Dig types.
 */
namespace ElveTro.Models
{

    public class CbsGet17DigRequest
    {
        public int LbrCode { get; set; }
        public string PrdAcctID { get; set; }

    }
    public class CbsGet17DigResponse
    {
        public string AcctNo17Dig { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
