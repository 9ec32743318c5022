/*
 * Holds the result of one deposit-creation call as a flat set of string properties plus a
 * ResponseStatus. The first fields cover the account, maturity figures, rate and reference; the
 * rest describe a nominee and guardian.
 */
namespace ElveTro.Models
{
    public class CbsFDCreationResponse
    {
        public string Accountnumber { get; set; }
        /// <summary>
        /// Maturity date, amounts, rate and interest are all strings, so no date or number format
        /// is enforced; callers that compute with them must parse them and handle null or malformed
        /// text.
        /// </summary>
        public string MaturityDate { get; set; }
        public string MaturityAmount { get; set; }
        public string ROI { get; set; }
        public string RefNo { get; set; }
        public string MOD { get; set; }
        public string InterestAmt { get; set; }
        /// <summary>
        /// The nominee fields describe a single nominee, with the address split into three lines
        /// plus city code, state, pin code and country.
        /// </summary>
        public string NomineeName{ get; set; }
        public string NomineeRegNum { get; set; }
        public string NomineeAddress1 { get; set; }
        public string NomineeAddress2 { get; set; }
        public string NomineeAddress3 { get; set; }
        public string NomineeCityCode { get; set; }
        public string NomineeState { get; set; }
        public string NomineePinCode { get; set; }
        public string NomineeCountry { get; set; }
        public string NomineeRelation { get; set; }
        public string NomineeDOB { get; set; }
        public string NomineeID { get; set; }
        public string NomineePercentage { get; set; }
        /// <summary>
        /// PrefLangCode and the two prefLang names sit beside the plain nominee and guardian names;
        /// nothing here links the two sets, so each must be set on its own.
        /// </summary>
        public string PrefLangCode { get; set; }
        public string prefLangNomineeName { get; set; }
        public string prefLangNomGuardName { get; set; }
        public string MinorGuardCode { get; set; }
        public string NomineeGuardName { get; set; }
        public string NomineeGuardAdd1 { get; set; }
        public string NomineeSlrNum { get; set; }
        public string DelFlg { get; set; }
        public string BankID { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
