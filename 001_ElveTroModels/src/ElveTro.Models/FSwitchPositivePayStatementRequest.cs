namespace ElveTro.Models
{
    public class FSwitchPositivePayStatementRequest
    {
        public string AccountNumber { get; set; }
        public string CustomerNo { get; set; }
    }
}
