/*
 * Response holding DebitCardNo and a ResponseStatus exposed under the name Status.
 */
namespace ElveTro.Models
{
    public class CbsKYCResponse
    {
        public string DebitCardNo { get; set; }
        public ResponseStatus Status { get; set; }
    }

}
