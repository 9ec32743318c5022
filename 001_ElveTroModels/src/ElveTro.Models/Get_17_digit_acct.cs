/*
 * Requests a 17-digit account number from a branch code and product-account ID, and returns it
 * with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchGet17DigRequest
    {
        public int LbrCode { get; set; }

        public string PrdAcctID { get; set; }
    }

    public class FSwitchGet17DigResponse
    {
        public string AcctNo17Dig { get; set; }

        public ResponseStatus ResponseStatus { get; set; }

    }
}
