/*
 * Request naming branch, account, mobile, card type and remarks. BranchCode is a string here.
 */
namespace ElveTro.Models
{
    public class DebitCardReqRequest
    {
        public string BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public string Remarks { get; set; }
        public string MobileNumber { get; set; }
        public string CardType { get; set; }
    }
}
