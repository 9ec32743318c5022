/*
 * Full nominee record: nominee identity, several account references, relation, address lines,
 * location codes, age and minor details, guardian, percentage, status and closing date. Every
 * property is a string, including SrNo, NomineeAge, NomineePercentage and the dates, and nothing
 * here parses or range-checks them.
 */
namespace ElveTro.Models
{
    public class NomineeDto
    {

        public string NomineeName { get; set; }
        /// <summary>
        /// NomineeAcctNo, AccountNo and AccountNo32Digit are set separately, and none is derived
        /// from another.
        /// </summary>
        public string NomineeAcctNo { get; set; }
        public string NomineeFlag { get; set; }
        public string MobileNo { get; set; }
        public string CustNo { get; set; }
        public string BranchCode { get; set; }
        public string AccountNo { get; set; }
        public string AccountNo32Digit{ get; set; }
        public string SrNo { get; set; }
        public string NomineeNo { get; set; }
        public string NomineeDate { get; set; }
        public string NomineeTitle { get; set; }
        public string NomineeRelation { get; set; }
        public string NomineeAddress1 { get; set; }
        public string NomineeAddress2 { get; set; }
        public string NomineeAddress3 { get; set; }
        public string NomineeAddress4 { get; set; }
        public string NomineeCityCode { get; set; }
        public string NomineeCity { get; set; }
        public string NomineePincode { get; set; }
        public string NomineeCountry { get; set; }
        public string NomineeCountryCode { get; set; }
        public string NomineeTaluka { get; set; }
        public string NomineeDistrict { get; set; }
        public string NomineeArea { get; set; }
        public string NomineePhone { get; set; }
        public string NomineeAge { get; set; }
        /// <summary>
        /// NomineeMinorYN, NomineeDOB, NomineeAge and NomineeGaurdian are independent strings, and
        /// nothing here keeps them consistent with each other.
        /// </summary>
        public string NomineeMinorYN { get; set; }
        public string NomineeDOB { get; set; }
        public string NomineeGaurdian { get; set; }
        public string NomineePercentage { get; set; }
        public string NomineeStatus { get; set; }
        public string NomineeCloseDate { get; set; }



    }
}
