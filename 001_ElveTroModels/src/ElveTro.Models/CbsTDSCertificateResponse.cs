/*
 * Holds certificate results in several shapes: top-level codes, a message, row count, timestamp
 * and balances as strings, a list of response entries with holder and amount details, and a list
 * of TDSCertResp tax records. A ResponseStatus sits beside the plain ResponseCode and
 * ResponseMessage.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsTDSCertificateResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        /// <summary>
        /// The string Response and the list response differ only in case, and C# treats them as two
        /// separate members.
        /// </summary>
        public string Response { get; set; }
        public List<response> response { get; set; }
        /// <summary>
        /// Each TDSCertResp row keeps its amounts, rate and date as strings.
        /// </summary>
        public List<TDSCertResp> ListOfTDSRecords { get; set; }
        public string NoOfRow { get; set; }
        public string ReqInd { get; set; }
        public string ResponseDateTime { get; set; }
        public string LedgerBalance { get; set; }
        public string AvailableBalance { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
    /// <summary>
    /// Namespace-level class, so its name is visible throughout ElveTro.Models.
    /// </summary>
    public class TDSCertResp
    {
        public string DeductorTAN { get; set; }
        public string AccountID { get; set; }
        public string IntrestAmount { get; set; }
        public string TDSAmount { get; set; }
        public string TaxRate { get; set; }
        public string TranDate { get; set; }
        public string TotalTaxrefunded { get; set; }
        public string Shortfall { get; set; }
        public string TDSRefund { get; set; }
    }
    /// <summary>
    /// A namespace-level class with a lowercase name, spelled the same as the property response
    /// above, which is a list of this type.
    /// </summary>
    public class response
    {
        public string acctName { get; set; }
        public string guardianName { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string pinCode { get; set; }
        public string brCode { get; set; }
        public string acctCode { get; set; }
        public string principlaAmount { get; set; }
        public string interestAmount { get; set; }
        public string tdsAmount { get; set; }
        public string status { get; set; }
        public string BranchName { get; set; }
        public string CityName { get; set; }
    }
}
