/*
 * Statement response made of a status and a list of records. Each record holds cheque details,
 * payee and account data, channel, view-date filters, history fields, an OTP and creation details.
 * Every field is a string except ChequeAmount.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class PositivePayStatementRecord
    {
        public string ChequeNumber { get; set; }
        public string ChequeDate { get; set; }
        /// <summary>
        /// Double here is System.Double. This is the record's only numeric field, and the string
        /// Amount below is set separately.
        /// </summary>
        public Double ChequeAmount { get; set; }
        public string BeneficiaryName { get; set; }
        public string Status { get; set; }
        public string ChannelType { get; set; }
        public string Reference { get; set; }
        public string OTP { get; set; }
        public string Context { get; set; }
        public string Id { get; set; }
        public string BankName { get; set; }
        public string Account { get; set; }
        public string BranchCode { get; set; }
        public string PayeeAccountNumber { get; set; }
        public string InstrumentNumber { get; set; }
        public string IssueDate { get; set; }
        public string Amount { get; set; }
        public string TransactionCode { get; set; }
        public string DraweeBranchRoutingNo { get; set; }
        public string PayeeName { get; set; }
        public string BranchId { get; set; }
        public string CustomerId { get; set; }
        public string Channel { get; set; }
        /// <summary>
        /// ViewFromDate and ViewToDate are strings, so any date-range use depends on the format the
        /// caller writes.
        /// </summary>
        public string ViewFromDate { get; set; }
        public string ViewToDate { get; set; }
        public string AmountViewHistory { get; set; }
        public string DraweeBranchRoutingHistory { get; set; }
        public string TransactionCodeViewHistory { get; set; }
        public string InstrumentNumberViewHistory { get; set; }
        public string Submited { get; set; }
        public string Code { get; set; }
        public string San { get; set; }
        public string CreatedBy { get; set; }
        public string CIF { get; set; }
        public string FileName { get; set; }
        public string CreatedOn { get; set; }
    }

    public class PositivePayStatementResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<PositivePayStatementRecord> Response { get; set; }
    }
}
