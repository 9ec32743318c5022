/*
 * Holds the models for email statement registration. The request carries the account and contact
 * identity, the frequency, start date, status and email address, plus a RequestType that says what
 * to do. The response returns a list of registration records that repeat those fields without
 * RequestType, together with a response status.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchEmailStatementRegistrationRequest
    {
        public string RequestType { get; set; }
        public string CustNo { get; set; }
        public string MobileNo { get; set; }
        public string BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public string Frequency { get; set; }
        public string StartDate { get; set; }
        public string Status { get; set; }
        public string EmailId { get; set; }
    }
    /// <summary>
    /// Returns the registrations found, with a status.
    /// </summary>
    public class FSwitchEmailStatementRegistrationResponse
    {
        public List<EmailStatementRegistrationResponse> lstemailstatementregistrationresponse { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

    /// <summary>
    /// One stored registration. Its field names match the request, which lets values be copied
    /// across field by field.
    /// </summary>
    public class EmailStatementRegistrationResponse
    {
        public string CustNo { get; set; }
        public string MobileNo { get; set; }
        public string BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public string Frequency { get; set; }
        public string StartDate { get; set; }
        public string Status { get; set; }
        public string EmailId { get; set; }
    }
}
