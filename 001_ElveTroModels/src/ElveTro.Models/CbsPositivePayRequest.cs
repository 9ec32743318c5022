namespace ElveTro.Models
{
    /// <summary>
    /// Describes one instrument for a positive pay entry: account, instrument, customer, mobile,
    /// dates, amount, drawee bank and routing number, beneficiary, status, channel, remarks and
    /// transaction code.
    /// </summary>
    public class CbsPositivePayRequest
    {
        /// <summary>
        /// BranchCode, InstrumentType, Status, DBTRADDMK and DBTRADDMB are ints that read 0 when
        /// unset; every date field is a string.
        /// </summary>
        public int BranchCode { get; set; }
        public string AccountNo { get; set; }
        public int InstrumentType { get; set; }
        public string InstrumentNumber { get; set; }
        public string CustomerNo { get; set; }
        public string MobileNo { get; set; }
        public string IssueDate { get; set; }
        /// <summary>
        /// A double, so a value such as 0.1 is held in binary floating point and may not be exact.
        /// </summary>
        public double Amount { get; set; }
        public string DraweeBankName { get; set; }
        public string DraweeBrachRoutingNumber { get; set; }
        public string BeneficiaryName { get; set; }
        public int Status { get; set; }
        public string ChannelType { get; set; }
        public int DBTRADDMK { get; set; }
        public int DBTRADDMB { get; set; }
        public string DBTRADDMD { get; set; }
        public string Remarks { get; set; }
        public string InstrumentDate { get; set; }
        public string TransactionCode { get; set; }
    }
}
