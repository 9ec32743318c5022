/*
 * Defines a fraud-dispute request and four FRM request shapes: beneficiary, fund transfer,
 * password change and a general request with many payment fields. Only the dispute request has
 * logic: its Validate returns a list of error messages, empty when the request passes. That class
 * declares Validate but does not list IValidate among its bases. The FRM shapes are property bags;
 * the general one starts most of its string properties as empty strings, while the others leave
 * unset strings null.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    /// <summary>
    /// Carries a dispute report: request and dispute type, the reporter's mobile and customer
    /// numbers, free-text remarks and an optional account number.
    /// </summary>
    public class FSwitchFraudDisputeRequest
    {        
            public string ReqType { get; set; }

            public string DisputeType { get; set; }

            public string MobileNo { get; set; }

            public string CustNo { get; set; }

            public string Remarks { get; set; }

            public string AccountNumber { get; set; }

        /// <summary>
        /// Only AccountNumber is checked; every other field, including ReqType and DisputeType,
        /// passes whatever it holds, even null.
        /// </summary>
        public List<string> Validate()
        {
            List<string> response = new List<string>();
            // A null or empty AccountNumber is accepted, treating the number as optional. A
            // present one must be ASCII digits only, so "00123" passes while "123-45" or " 123"
            // adds "Invalid Account Number". No length is enforced.
            if (!String.IsNullOrEmpty(AccountNumber) && !System.Text.RegularExpressions.Regex.IsMatch(AccountNumber, @"^[0-9]+$"))
            {
                response.Add("Invalid Account Number");
            }

            return response;
        }
        
    }
    /// <summary>
    /// Holds beneficiary, bank and debtor identifiers, Tpp fields, device, session and event
    /// fields; every member is a string left null when unset.
    /// </summary>
    public class FSwitchFRMBeneficiaryRequest
    {
        public string OwnerBankCode { get; set; }
        public string TppIdentifier { get; set; }
        public string SourceChannel { get; set; }
        public string DeviceId { get; set; }
        public string TppName { get; set; }
        public string MandatePeriod { get; set; }
        public string DebtorProxyIdentifier { get; set; }
        public string BeneficiaryBankBranch { get; set; }
        public string CustomerDeviceTimestamp { get; set; }
        public string BeneficiaryCustomerCode { get; set; }
        public string FaxConfirmation { get; set; }
        public string DebtorType { get; set; }
        public string BeneficiaryBankAddress { get; set; }
        public string TaxDetails { get; set; }
        public string TppType { get; set; }
        public string BeneficiaryCountry { get; set; }
        public string DebtorCustomerCode { get; set; }
        public string ScaMethod { get; set; }
        public string Charges { get; set; }
        public string BeneficiaryNickName { get; set; }
        public string SessionId { get; set; }
        public string OfficerCode { get; set; }
        public string IntermediaryBankBic { get; set; }
        public string BeneficiaryBankName { get; set; }
        public string CustomerCode { get; set; }
        public string Priority { get; set; }
        public string BeneficiaryName { get; set; }
        public string BeneficiaryAccount { get; set; }
        public string DebtorBic { get; set; }
        public string CustomerReference { get; set; }
        public string BeneficiaryBankCountry { get; set; }
        public string Username { get; set; }
        public string BeneficiaryProxyIdentifier { get; set; }
        public string IpAddress { get; set; }
        public string BeneficiaryBic { get; set; }
        public string EmailConfirmation { get; set; }
        public string BranchCode { get; set; }
        public string MessageId { get; set; }
        public string ClearingHouseCode { get; set; }
        public string EventResultReason { get; set; }
        public string EventSystemName { get; set; }
        public string EventChannel { get; set; }
        public string AccountNumber { get; set; }
    }

    /// <summary>
    /// Describes a transfer for the FRM check by RRN, remitter and beneficiary accounts and
    /// customer mobile; Amount is a string here, so a caller converting a double amount chooses its
    /// text format.
    /// </summary>
    public class FSwitchFRMFundTransferRequest
    {
        public string RRN { get; set; }

        public string CustomerNo { get; set; }

        public string RemAccNo { get; set; }

        public string BenAcctNo { get; set; }

        public string Amount { get; set; }

        public string CustMobNo { get; set; }

        public string TransferType { get; set; }

        public string Channel { get; set; }

        public string IPAddress { get; set; }

        public string DebtorType { get; set; }

        public string DebtorAccountcategory { get; set; }
        public string Username { get; set; }
        public string SessionId { get; set; }
    }

    /// <summary>
    /// Password-change event: identifies the user, customer and account together with channel, IP
    /// address, session and the device timestamp, all as strings.
    /// </summary>
    public class FSwitchFRMPasswordChangeRequest
    {
        public string DebtorType { get; set; }
        public string OwnerBankCode { get; set; }
        public string CorpId { get; set; }
        public string Username { get; set; }
        public string SourceChannel { get; set; }
        public string CustomerCode { get; set; }
        public string IpAddress { get; set; }
        public string SessionId { get; set; }
        public string CustomerDeviceTimestamp { get; set; }
        public string EventResultReason { get; set; }
        public string EventSystemName { get; set; }
        public string EventChannel { get; set; }
        public string AccountNumber { get; set; }
    }
    /// <summary>
    /// General event shape covering debtor and beneficiary parties, amounts and currencies,
    /// mandate, confirmation and channel data.
    /// </summary>
    public class FSwitchFRMRequest
    {
        
        /// <summary>
        /// These six properties have no initializer, so they stay null when unset, unlike every
        /// property from OwnerBankCode down.
        /// </summary>
        public string EventResultReason { get; set; }
        public string EventSystemName { get; set; }
        public string EventChannel { get; set; }
        public string AccountNumber { get; set; }
        public string DebtorType { get; set; }
        public string DebtorAccountcategory { get; set; }
        /// <summary>
        /// Starting each remaining property as an empty string means a newly created request never
        /// exposes null for these fields; a caller that fills only a few still holds empty strings
        /// in the rest.
        /// </summary>
        public string OwnerBankCode { get; set; } = "";
        public string CustomerReference { get; set; } = "";
        public string BankReference { get; set; } = "";
        public string CustomerCode { get; set; } = "";
        public string MessageId { get; set; } = "";
        public string DebtorBic { get; set; } = "";
        public string DebtorCustomerCode { get; set; } = "";
        public string DebtorProxyIdentifier { get; set; } = "";
        public string DebtorAccount { get; set; } = "";
        public string BeneficiaryBic { get; set; } = "";
        public string BeneficiaryBankName { get; set; } = "";
        public string BeneficiaryBankAddress { get; set; } = "";
        public string BeneficiaryBankCountry { get; set; } = "";
        public string BeneficiaryName { get; set; } = "";
        public string BeneficiaryAddress { get; set; } = "";
        public string BeneficiaryCountry { get; set; } = "";
        public string BeneficiaryCustomerCode { get; set; } = "";
        public string BeneficiaryProxyIdentifier { get; set; } = "";
        public string BeneficiaryAccount { get; set; } = "";
        /// <summary>
        /// OrderAmount and BillingAmount, like every amount here, are strings, so the caller
        /// formats the number before assignment.
        /// </summary>
        public string OrderAmount { get; set; } = "";
        public string OrderCurrency { get; set; } = "";
        public string BillingAmount { get; set; } = "";
        public string BillingCurrency { get; set; } = "";
        public string ValueDate { get; set; } = "";
        public string MandatePeriod { get; set; } = "";
        public string MandateEndDate { get; set; } = "";
        public string Priority { get; set; } = "";
        public string TaxDetails { get; set; } = "";
        public string PaymentNotes { get; set; } = "";
        public string Charges { get; set; } = "";
        public string IntermediaryBankBic { get; set; } = "";
        public string FaxConfirmation { get; set; } = "";
        public string EmailConfirmation { get; set; } = "";
        public string ClearingHouseCode { get; set; } = "";
        public string ServiceType { get; set; } = "";
        public string Username { get; set; } = "";
        public string DeviceId { get; set; } = "";
        public string IpAddress { get; set; } = "";
        public string SessionId { get; set; } = "";
        public string SourceChannel { get; set; } = "";
        public string TppIdentifier { get; set; } = "";
        public string TppName { get; set; } = "";
        public string TppType { get; set; } = "";
        public string BranchCode { get; set; } = "";
        public string OfficerCode { get; set; } = "";
        public string ScaMethod { get; set; } = "";
        /// <summary>
        /// PaymentStatus and PaymentStatusReason also default to empty strings and can be read
        /// without a null check.
        /// </summary>
        public string PaymentStatus { get; set; } = "";
        public string PaymentStatusReason { get; set; } = "";

        
    }

}
