namespace ElveTro.Models
{
    public class FSwitchStopChequeRequest
    {
        public string AccountNumber { get; set; }
        public string InstrumentNo { get; set; }
        public string CustNo { get; set; }
        public string TPIN { get; set; }
        public string Remark { get; set; }
    }
}
