namespace ElveTro.Models
{
    public class FSwitchPayeeRecord
    {
        public string payeeType { get; set; }
        public string payeeSubType { get; set; }
        public string payeeName { get; set; }
        public string payeeMobileNumber { get; set; }
        public string payeeMmid { get; set; }
        public string accountNumber { get; set; }
        public string ifscCode { get; set; }
    }
}
