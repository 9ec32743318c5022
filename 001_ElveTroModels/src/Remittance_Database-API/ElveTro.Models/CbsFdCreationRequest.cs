/*
 * Gathers every input for an FD creation in one flat object. It covers tenure, amount, frequency,
 * accounts, customer and branch ids, nominee and guardian details, and renewal and maturity
 * settings. TenureInDays, TenureInMonths, TYear and Amount are the only non-string fields and read
 * zero when unset. All other fields, including dates and flags, stay null unless assigned.
 */
namespace ElveTro.Models
{
    public class CbsFdCreationRequest
    {
        public string ProductCode { get; set; }
        /// <summary>
        /// Tenure appears as day and month ints and again as the period string, and nothing here
        /// keeps them consistent.
        /// </summary>
        public int  TenureInDays { get; set; }
        public int TenureInMonths { get; set; }
        public double Amount { get; set; }
        public string Frequency { get; set; }
        public string TransferAccountNumber { get; set; }
        public string JointHoldersName { get; set; }
        public string GetNominationNameDetails { get; set; }
        public string customerId { get; set; }
        public string branchId { get; set; }
        public string period { get; set; }
        public string renewalFlag { get; set; }
        public string AccountType { get; set; }
        public string Relation { get; set; }
        public string NomineeName { get; set; }
        public string NomineeState { get; set; }
        public string NomineeAddress1 { get; set; }
        public string NomineeAddress2 { get; set; }
        public string NomineeCityCode { get; set; }
        /// <summary>
        /// NomineeCiNomineeStatetyCode is a property separate from NomineeCityCode and
        /// NomineeState; set each by its exact name.
        /// </summary>
        public string NomineeCiNomineeStatetyCode { get; set; }
        public string NomineeCountry { get; set; }
        public string NomineePinCode { get; set; }
        public string NomineeMinorFlag { get; set; }
        public string NomineeGuardianName { get; set; }
        public string NomineeGuardianCode { get; set; }
        public string NomineeDateOfBirth { get; set; }
        /// <summary>
        /// The Guardian fields are independent of NomineeGuardianName and NomineeGuardianCode, and
        /// both sets can be filled.
        /// </summary>
        public string GuardianName { get; set; }
        public string GuardianAddress1 { get; set; }
        public string GuardianAddress2 { get; set; }
        public string GuardianCityCode { get; set; }
        public string GuardianCountry { get; set; }
        public string GuardianState { get; set; }
        public string Guardianpincode { get; set; }
        public string schemeCode { get; set; }
        public string IntCreditAcctNo { get; set; }
        public string IntFreq { get; set; }
        public string TDType { get; set; }
        public int TYear { get; set; }
        public string CustomerType { get; set; }
        /// <summary>
        /// DepositDt and NomineeDateOfBirth are strings, so the date format has to be agreed
        /// between caller and receiver.
        /// </summary>
        public string DepositDt { get; set; }
        public string AutoCloseMaturityFlag { get; set; }
        public string EmailID { get; set; }
        public string MOD { get; set; }
        public string Telephone { get; set; }        
        public string isMaturity_Nominee { get; set; }
        public string MaxNumOfRenewalAllwd { get; set; }
        public string NomineeID { get; set; }
        public string NomineeRegNum { get; set; }
        public string NomineeSrlNum { get; set; }
        public string DelFlg { get; set; }
        public string NomPcnt { get; set; }
        public string BankId { get; set; }

    }
}
