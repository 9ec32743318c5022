namespace ElveTro.Models
{
    public class FSwitchRefreshAccountDetailsRequest
    {
        public string CustomerNo { get; set; }
        public string MobileNo { get; set; }
    }
}
