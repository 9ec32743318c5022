namespace ElveTro.Models
{
    public class FSwitchPositvePayRequest
    {
        public string AccountNumber { get; set; }
        public string BeneficiaryName { get; set; }
        public double Amount { get; set; }
        public string CustomerNumber { get; set; }
        public string Remarks { get; set; }
        public string InstrumentDate { get; set; }
        public string InstrumentNo { get; set; }
    }
}
