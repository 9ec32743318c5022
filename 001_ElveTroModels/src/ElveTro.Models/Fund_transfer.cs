/*
 * Defines the request and response shapes for fund transfers, three of which implement IValidate
 * by returning a list of error messages that is empty when the request passes. The three Validate
 * methods apply the same checks to Amount, BeneficiaryAccountNumber, MMID and TxnType and report
 * every failing field instead of stopping at the first. Only the create request can skip them,
 * when RequestType is "G". The person request and the two response classes carry data only, and
 * the create response holds Amount and TransactionDate as strings where the requests use a double.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ElveTro.Models
{
    public class FSwitchFundTransferCreateRequest : IValidate
    {

        public string TxnType { get; set; }

        public string FromAccountNumber { get; set; }

        public string CustNo { get; set; }

        public string BeneficiaryAccountNumber { get; set; }

        public string IfscCode { get; set; }

        public string AcctType { get; set; }

        public double Amount { get; set; }

        public string TPin { get; set; }

        public string MMID { get; set; }

        public string OTP { get; set; }

        public string Remark { get; set; }

        public string ToName { get; set; }

        public string payeeMobileNumber { get; set; }

        public string FromAccountType { get; set; }

        public string ToAccountType { get; set; }

        public string RequestType { get; set; }

        public string RRN { get; set; }

        public string ResponseCode { get; set; }

        public string ResponseMessage { get; set; }

        /// <summary>
        /// Checks run in a fixed order, so messages come back as Amount, BeneficiaryAccountNumber,
        /// MMID, then TxnType.
        /// </summary>
        public List<string> Validate()
        {
            List<string> response = new List<string>();
            // RequestType "G" bypasses every check and returns an empty list; the comparison is
            // case-sensitive, so "g" or null still runs them.
            if (RequestType != "G")
            {    
                // Amount is printed with the invariant culture so the decimal separator is "."
                // whatever the machine's locale, which the regex expects. The printed text must be
                // one to five digits, an optional point and up to two digits, and the value at
                // least 1. For example 250.5 passes, 12.345 fails on the three decimals and 0.75
                // fails the minimum.
                if ((!System.Text.RegularExpressions.Regex.IsMatch(Amount.ToString(CultureInfo.InvariantCulture), @"^\d{1,5}\.?\d{0,2}$")) || (Amount < 1))
                {
                    response.Add("Invalid Amount");
                }
                if (String.IsNullOrEmpty(BeneficiaryAccountNumber))
                {
                    response.Add("Invalid BeneficiaryAccountNumber");
                }
                // MMID must be exactly seven characters; only its length is checked, so letters
                // pass, and null or empty counts as invalid rather than throwing.
                if (String.IsNullOrEmpty(MMID) || MMID.Length != 7)
                {
                    response.Add("Invalid MMID");
                }
                
                // TxnType is compared after ToUpper, so "intra" and "Inter" are accepted; any
                // other value adds an error, and TxnType must not be null because ToUpper is
                // called on it directly.
                if (TxnType.ToUpper() == "INTRA")
                {
                }
                else if (TxnType.ToUpper() == "INTER" || TxnType.ToUpper() == "INTRA")
                {
                }
                else
                {
                    response.Add("Invalid TxnType");
                }
                    
            }
               
            return response;
        }
    }
    /// <summary>
    /// Describes a created transfer as returned to the caller, with payer and payee details, the
    /// reference number, response code and status; every field, Amount included, is a string.
    /// </summary>
    public class FSwitchFundTransferCreateResponse
    {
        public string SrNo { get; set; }

        public string TxnType { get; set; }

        public string CustNo { get; set; }

        public string MMID { get; set; }

        public string PayerAccountNumber { get; set; }

        public string PayerIfsc { get; set; }

        public string PayerAccountType { get; set; }

        public string PayerMobileNumber { get; set; }

        public string PayeeAccountNumber { get; set; }

        public string PayeeIfsc { get; set; }

        public string PayeeName { get; set; }

        public string PayeeMobileNumber { get; set; }

        public string PayeeAccountType { get; set; }

        public string Amount { get; set; }

        public string Remark { get; set; }

        public string TransactionDate { get; set; }

        public string RRN { get; set; }

        public string ResponseCode { get; set; }

        public string ResponseMessage { get; set; }

        public string TxnStatus { get; set; }

        public string MkCustNo { get; set; }

        public string DbtrAddMd { get; set; }

        public string DbtrAddMt { get; set; }

        public string CkCustNo { get; set; }

        public string DbtrAddCd { get; set; }

        public string DbtrAddCt { get; set; }

        public string DbtrAuthNeeded { get; set; }
    }

    /// <summary>
    /// Carries a person-to-person transfer with the beneficiary's mobile number and MMID and a
    /// transaction subtype; it has no Validate method of its own.
    /// </summary>
    public class FSwitchFundTransferPersonRequest
    {

        public string TxnType { get; set; }

        public string FromAccountNumber { get; set; }

        public string BeneficiaryAccountNumber { get; set; }

        public string IfscCode { get; set; }

        public string AcctType { get; set; }

        public double Amount { get; set; }

        public string TPin { get; set; }

        public string MMID { get; set; }

        public string OTP { get; set; }

        public string Remark { get; set; }

        public string TxnSubType { get; set; }

        public string BenfMobileNo { get; set; }

        public string BenefMMID { get; set; }

        public string ToName { get; set; }
    }

    /// <summary>
    /// Quick-pay variant of the transfer request; isScheduler and isQuickPay default to false when
    /// left unset.
    /// </summary>
    public class FSwitchFundTransferQuickPayRequest : IValidate
    {

        public string TxnType { get; set; }

        public string FromAccountNumber { get; set; }

        public string BeneficiaryAccountNumber { get; set; }

        public string IfscCode { get; set; }

        public string AcctType { get; set; }

        public double Amount { get; set; }

        public string TPin { get; set; }

        public string MMID { get; set; }

        public string OTP { get; set; }

        public string Remark { get; set; }

        public string ToName { get; set; }

        public string payeeMobileNumber { get; set; }

        public string FromAccountType { get; set; }

        public string ToAccountType { get; set; }

        public string IsBillerBBPS { get; set; }

        public bool isScheduler { get; set; }

        public bool isQuickPay { get; set; }

        /// <summary>
        /// Runs the same four checks as the create request but unconditionally, with no RequestType
        /// bypass; TxnType must be non-null for the final check.
        /// </summary>
        public List<string> Validate()
        {
            List<string> response = new List<string>();

            if ((!System.Text.RegularExpressions.Regex.IsMatch(Amount.ToString(CultureInfo.InvariantCulture), @"^\d{1,5}\.?\d{0,2}$")) || (Amount < 1))
            {
                response.Add("Invalid Amount");
            }

            if (String.IsNullOrEmpty(BeneficiaryAccountNumber))
            {
                response.Add("Invalid BeneficiaryAccountNumber");
            }

            if (String.IsNullOrEmpty(MMID) || MMID.Length != 7)
            {
                response.Add("Invalid MMID");
            }

            if (TxnType.ToUpper() == "INTRA")
            {
            }
            else if (TxnType.ToUpper() == "INTER" || TxnType.ToUpper() == "INTRA")
            {
            }
            else
            {
                response.Add("Invalid TxnType");
            }
            return response;
        }
    }

    /// <summary>
    /// General transfer request; it matches the quick-pay shape plus CustRiskCat and validates
    /// identically.
    /// </summary>
    public class FSwitchFundTransferRequest : IValidate
    {
        public string TxnType { get; set; }

        public string FromAccountNumber { get; set; }

        public string BeneficiaryAccountNumber { get; set; }

        public string IfscCode { get; set; }

        public string AcctType { get; set; }

        public double Amount { get; set; }

        public string TPin { get; set; }

        public string MMID { get; set; }

        public string OTP { get; set; }

        public string Remark { get; set; }

        public string ToName { get; set; }

        public string payeeMobileNumber { get; set; }

        public string FromAccountType { get; set; }

        public string ToAccountType { get; set; }

        public string IsBillerBBPS { get; set; }

        public bool isScheduler { get; set; }

        public bool isQuickPay { get; set; }

        public string CustRiskCat { get; set; }

        /// <summary>
        /// A request with Amount 500, an empty BeneficiaryAccountNumber and MMID "12345" returns
        /// two messages, "Invalid BeneficiaryAccountNumber" and "Invalid MMID", provided TxnType is
        /// INTRA or INTER in any case.
        /// </summary>
        public List<string> Validate()
        {
            List<string> response = new List<string>();

                    if((!System.Text.RegularExpressions.Regex.IsMatch(Amount.ToString(CultureInfo.InvariantCulture), @"^\d{1,5}\.?\d{0,2}$"))|| (Amount < 1))
                    {
                        response.Add("Invalid Amount");
                    }

                    if (String.IsNullOrEmpty(BeneficiaryAccountNumber))
                    {
                        response.Add("Invalid BeneficiaryAccountNumber");
                    }

                    if (String.IsNullOrEmpty(MMID) || MMID.Length != 7)
                    {
                        response.Add("Invalid MMID");
                    }

                    if (TxnType.ToUpper() == "INTRA")
                    {
                    }
                    else if (TxnType.ToUpper() == "INTER" || TxnType.ToUpper() =="INTRA")
                    {
                    }
            else
                    {
                        response.Add("Invalid TxnType");
                    }
                    return response;
                }
    }

    /// <summary>
    /// Summarises a completed transfer with its reference number, timestamp, transfer type and
    /// beneficiary; unlike the create response, DateTime here is a real DateTime value.
    /// </summary>
    public class FSwitchFundTransferResponse
    {

        public string ReferenceNo { get; set; }

        public DateTime DateTime { get; set; }

        public string TransferType { get; set; }

        public string BeneficiaryAccountNumber { get; set; }

        public string BeneficiaryName { get; set; }

        public string Remarks { get; set; }
    }

}
