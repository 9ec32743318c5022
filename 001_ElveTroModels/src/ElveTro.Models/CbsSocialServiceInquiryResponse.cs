/*
 * Returns one nominee and guardian record with an identifier, verified time, status and
 * ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsSocialServiceInquiryResponse
    {
        /// <summary>
        /// Field names differ from those on CbsSocialServiceInqRequest, for example NomineeName
        /// against NomName and NomineeDOB against NomDOB, so values are mapped between the two one
        /// field at a time.
        /// </summary>
        public string Identifier { get; set; }
        public string NomineeName { get; set; }
        public string NomineeType { get; set; }
        public string NomineeDOB { get; set; }
        public string NomineeMinorFlag { get; set; }
        public string GuardianName { get; set; }
        public string GuardianDOM { get; set; }
        public string GuardianRelName { get; set; }
        public string VerifiedTime { get; set; }
        public string Status { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
