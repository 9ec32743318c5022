namespace OblaVo.Models
{
    public class PrintPDFInfo
    {
        public static string DeletepdfPath { get; set; }
        public string FileName { get; set; }
        public string AccountNo { get; set; }
        public string AccountType { get; set; }
        public string CustomerName { get; set; }
        public string Address { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string IFSCCODE { get; set; }
        public string MICRCode { get; set; }
        public string OpenDate { get; set; }
        public string OpeningBalance { get; set; }
        public string PDFPSWD { get; set; }
        public string panNo { get; set; }
        public string Currentbalance { get; set; }
        public string brach { get; set; }
    }
}
