namespace ElveTro.Models
{
    public class FSwitchTDSCertificateRequest
    {
        public string FinancialYearStartDate { get; set; }
        public string FinancialYearEndDate { get; set; }
        public string FinancialYearPrintDate { get; set; }
        public string CustomerNo { get; set; }
        public string NoOfRecords { get; set; }
        public string AccountNo { get; set; }
    }
}
