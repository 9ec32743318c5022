/*
 * Three types: a request keyed by BranchCode and AccountNumber, a response holding a
 * NominationNameDto list, and CbsGetNominationNameDetails, a flat nominee record. The response
 * list is typed NominationNameDto, so the details class is not what this response carries.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CbsGetNominationNameDetails
    {
        public int SrNo { get; set; }
        public string NomineeTitle { get; set; }
        public string NomineeName { get; set; }
        public string CustomerNumber { get; set; }
        public string NomineeRelation { get; set; }
        public string NomineeDOB { get; set; }
        /// <summary>
        /// The address is one string here, not the three separate lines used by the nominee fields
        /// of CbsFDCreationResponse.
        /// </summary>
        public string NomineeAddress { get; set; }
        public string NomineeState { get; set; }
        public string NomineePincode { get; set; }
        public string NomineeCountry { get; set; }

    }
    public class CbsGetNominationNameRequest
    {
        public int BranchCode { get; set; }
        public string AccountNumber { get; set; }

    }
    public class CbsGetNominationNameResponse
    {
        public List<NominationNameDto> nominationNameDto { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
