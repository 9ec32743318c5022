/*
 * Payee management request whose Validate method picks a set of checks by requestType and, for
 * ADD, also by payeeSubType. Each failed check appends one message, and the checks inside a branch
 * all run, so several messages can come back together in a fixed order. An empty list means no
 * check failed. Fields such as otp, Nickname, the payee bank fields and PayeeStatus are never
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchManagePayeeRequest : IValidate
    {
        public string requestType { get; set; }
        public string mobileNumber { get; set; }
        public string customerNumber { get; set; }
        public string payeeType { get; set; }
        public string payeeSubType { get; set; }
        public string payeeName { get; set; }
        public string payeeMobileNumber { get; set; }
        public string payeeMmid { get; set; }
        public string accountNumber { get; set; }
        public string ifscCode { get; set; }
        public string accountType { get; set; }
        public string PayeeAdd { get; set; }
        public string RemIfsc { get; set; }
        public string RemAddress { get; set; }
        public string otp { get; set; }
        public string TPin { get; set; }
        public string Nickname { get; set; }
        public string payeeBankName { get; set; }
        public string payeeBankBranch { get; set; }
        public string payeeBankAddress { get; set; }
        public string PayeeStatus { get; set; }

        public List<string> Validate()
        {
            var validate = new List<string>();
            // ADD, VIEW, DELETE and UPDATE are matched case-sensitively, while the six
            // approval-flow types go through ToUpper. For example, "add" fails the ADD test, and
            // its upper-cased form matches none of the ToUpper branches, so it ends with "Invalid
            // Request type".
            if (requestType == "ADD")
            {
                // payeeSubType is matched case-sensitively. A null or unlisted subtype, such as
                // "a2a", adds only "Invalid Payee Sub Type".
                if (payeeSubType == "A2A")
                {
                    // A2A needs an account number, a payee name and a payeeType; the IFSC code is
                    // not checked for this subtype.
                    if (string.IsNullOrEmpty(accountNumber))
                    {
                        validate.Add("Empty Account Number");
                    }
                    
                    if (string.IsNullOrEmpty(payeeName))
                    {
                        validate.Add("Payee Name Required");
                    }
                    if (string.IsNullOrEmpty(payeeType))
                    {
                        validate.Add("Payee Sub Type Required");
                    }

                }
                else if (payeeSubType == "P2A")
                {
                    // P2A adds the IFSC checks on top of the A2A checks.
                    if (string.IsNullOrEmpty(accountNumber))
                    {
                        validate.Add("Empty Account Number");
                    }
                    
                    // Only one IFSC message is possible per request: an empty code gets "Enter
                    // IFSC Code", while a non-empty code of any length other than 11, such as 10
                    // characters, gets the length message.
                    if (string.IsNullOrEmpty(ifscCode))
                    {
                        validate.Add("Enter IFSC Code");
                    }
                    if (!string.IsNullOrEmpty(ifscCode) && ifscCode.Length != 11) validate.Add("Invalid IFSC Code length");
                    if (string.IsNullOrEmpty(payeeName))
                    {
                        validate.Add("Payee Name Required");
                    }
                    if (string.IsNullOrEmpty(payeeType))
                    {
                        validate.Add("Payee Sub Type Required");
                    }
                }
                else if (payeeSubType == "P2P")
                {
                    // P2P needs a payee mobile number and an MMID instead of an account number and
                    // IFSC.
                    if (string.IsNullOrEmpty(payeeMobileNumber))
                    {
                        validate.Add("Payee Mobile Number Required");
                    }
                    // The digit checks run only when the value is present, so an empty value gets
                    // only the "Required" message. Any length passes, so "12a4" fails but "1"
                    // passes.
                    if (!string.IsNullOrEmpty(payeeMobileNumber) && !Regex.IsMatch(payeeMobileNumber, @"^[0-9]+$")) validate.Add("Invalid Payee Mobile Number");
                    if (string.IsNullOrEmpty(payeeMmid))
                    {
                        validate.Add("Payee MMID Required");
                    }
                    if (!string.IsNullOrEmpty(payeeMmid) && !Regex.IsMatch(payeeMmid, @"^[0-9]+$")) validate.Add("Invalid Payee MMID");
                    if (string.IsNullOrEmpty(payeeName))
                    {
                        validate.Add("Payee Name Required");
                    }
                    if (string.IsNullOrEmpty(payeeType))
                    {
                        validate.Add("Payee Sub Type Required");
                    }
                }
                else if (payeeSubType == "NEFTRTGS")
                {
                    // NEFTRTGS repeats the P2A account and IFSC checks, and also requires a TPin.
                    if (string.IsNullOrEmpty(accountNumber))
                    {
                        validate.Add("Empty Account Number");
                    }
                    
                    if (string.IsNullOrEmpty(ifscCode))
                    {
                        validate.Add("Enter IFSC Code");
                    }
                    if (!string.IsNullOrEmpty(ifscCode) && ifscCode.Length != 11) validate.Add("Invalid IFSC Code length");
                    if (string.IsNullOrEmpty(payeeName))
                    {
                        validate.Add("Payee Name Required");
                    }
                    if (string.IsNullOrEmpty(TPin))
                    {
                        validate.Add("TPin Required");
                    }
                    // For this subtype a blank payeeType reads "Payee Type Required".
                    if (string.IsNullOrEmpty(payeeType))
                    {
                        validate.Add("Payee Type Required");
                    }
                }
                else
                {
                    validate.Add("Invalid Payee Sub Type");
                }
            }
            else if (requestType?.ToUpper() == "PENDING")
            {
                // This branch and the five approval-flow branches after it apply the same two
                // checks: customerNumber and payeeType must both be present.
                if (string.IsNullOrEmpty(customerNumber)) validate.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(payeeType)) validate.Add("Invalid payee type");
            }
            else if (requestType?.ToUpper() == "APPROVE")
            {
                if (string.IsNullOrEmpty(customerNumber)) validate.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(payeeType)) validate.Add("Invalid payee type");
            }
            else if (requestType?.ToUpper() == "PENDINGDELETE")
            {
                if (string.IsNullOrEmpty(customerNumber)) validate.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(payeeType)) validate.Add("Invalid payee type");
            }
            else if (requestType?.ToUpper() == "APPROVEDELETE")
            {
                if (string.IsNullOrEmpty(customerNumber)) validate.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(payeeType)) validate.Add("Invalid payee type");
            }
            else if (requestType?.ToUpper() == "REJECTADD")
            {
                if (string.IsNullOrEmpty(customerNumber)) validate.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(payeeType)) validate.Add("Invalid payee type");
            }
            else if (requestType?.ToUpper() == "REJECTDELETE")
            {
                if (string.IsNullOrEmpty(customerNumber)) validate.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(payeeType)) validate.Add("Invalid payee type");
            }
            else if (requestType == "VIEW")
            {
                if (string.IsNullOrEmpty(customerNumber)) validate.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(payeeType)) validate.Add("Invalid payee type");
            }
            else if (requestType == "DELETE")
            {
                // DELETE checks only the customer number; payeeType may be empty.
                if (string.IsNullOrEmpty(customerNumber)) validate.Add("Invalid Customer Number");
            }
            else if (requestType == "UPDATE")
            {
                // UPDATE needs a customer number, a payee type and a payee name; the account and
                // IFSC fields are not checked.
                if (string.IsNullOrEmpty(customerNumber)) validate.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(payeeType))
                {
                    validate.Add("Payee Type Required");
                }
                if (string.IsNullOrEmpty(payeeName))
                {
                    validate.Add("Payee Name Required");
                }
            }
            else
            {
                // This branch covers any requestType that matched none of the branches above, null
                // included.
                validate.Add("Invalid Request type");
            }
            return validate;
        }
    }
}
