namespace ElveTro.Models
{
    public class FSwitchStandingInstructionRequest
    {
        public string DebitAcctNo { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Frequency { get; set; }
        public int SiType { get; set; }
        public string CreditAcctNo { get; set; }
        public string LastExecutionDate { get; set; }
        public string NextExecutionDate { get; set; }
        public double Amount { get; set; }
        public string CreatedDate { get; set; }
        public int Status { get; set; }
        public int Type { get; set; }
        public string SiNo { get; set; }
        public string Remarks { get; set; }
        public string Requesttype { get; set; }
        public string CustNo { get; set; }
        public string SIPeriod { get; set; }
    }
}
