/*
 * The request names an account by lbrCode and accountNo with a fromDate to toDate window, all as
 * strings. The response is one flat record: a bank and branch header, the customer's name and
 * address, up to five joint names, and loan figures. It uses responseCode and responseMessage in
 * place of a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CBSLoanCertificateRequest
    {
        public string lbrCode { get; set; }
        public string accountNo { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
    }
    public class CBSLoanCertificateResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public string bankName { get; set; }
        public string branchName { get; set; }
        public string branchAddress1 { get; set; }
        public string branchAddress2 { get; set; }
        public string teleNum { get; set; }
        public string custNo { get; set; }
        public string custName { get; set; }
        public string prdAcctId { get; set; }
        public string custAddress1 { get; set; }
        public string custAddress2 { get; set; }
        public string custAddress3 { get; set; }
        public string custcityCode { get; set; }
        public string custPinCode { get; set; }
        /// <summary>
        /// Joint names sit in five fixed slots, so a sixth holder has no field, and unused slots
        /// stay null.
        /// </summary>
        public string jointName1 { get; set; }
        public string jointName2 { get; set; }
        public string jointName3 { get; set; }
        public string jointName4 { get; set; }
        public string jointName5 { get; set; }
        public string sanctionLimit { get; set; }
        public string noOfInstallment { get; set; }
        public string sanctionDate { get; set; }
        public string purDesc { get; set; }
        public string emi { get; set; }
        public string installmentStartDate { get; set; }
        public string principalAmtRecovered { get; set; }
        public string ineterestAmtRecovered { get; set; }
        public string totalAmtRecovered { get; set; }
        public string interesetAmtProvided { get; set; }
        /// <summary>
        /// BranchCd is the only int; every other field, including the amounts and IntRate, is a
        /// string.
        /// </summary>
        public int BranchCd { get; set; }
        public string IntRate { get; set; }
    }


}
