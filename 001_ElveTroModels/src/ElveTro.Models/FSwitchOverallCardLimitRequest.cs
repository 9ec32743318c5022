namespace ElveTro.Models
{
    public class FSwitchOverallCardLimitRequest
    {
        public string TxnType { get; set; }
        public string cardNumber { get; set; }
        public string CustNo { get; set; }
        public string accountNumber { get; set; }
        public string Enid { get; set; }
    }
}
