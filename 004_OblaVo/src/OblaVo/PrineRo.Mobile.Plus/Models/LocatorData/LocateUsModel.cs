/*
 * Defines the locator data shapes. BranchLocation rows serve the ATM, branch and locker listings,
 * and a second region adds two more fields. LocateModel is the envelope whose ServiceResponse is a
 * list of those rows, and BranchInfo holds branch records. LocateUsData filters BranchLocation
 * rows by State, City and Branch, and turns BranchInfo's integer BrcCd into a six-digit padded
 * string.
 */
using System;
using System.Collections.Generic;

namespace PrineRo.Models
{
    public class BranchLocation
    {
        #region using for ATM & Branch Locator
        public string State { get; set; }
        public string City { get; set; }
        public string lattide { get; set; }
        public string Longitude { get; set; }
        public string Address { get; set; }
        public string Branch { get; set; }
        public string PhoneNo { get; set; }
        public string EmailId { get; set; }
        public string add1 { get; set; }
        public string WorkHour1 { get; set; }
        public string tele1 { get; set; }
        public string WorkHour2 { get; set; }
        public string Locker { get; set; }
        public string WorkhourSunday { get; set; }

        public string Atm { get; set; }
        public string ClosedOn { get; set; }
        #endregion

        #region  using for BharatQr merchant List

        public string amountxyz { get; set; }
        public string ATM_id { get; set; }
        #endregion

    }
    public class LocateModel
    {

        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        /// <summary>
        /// Stays null when the JSON omits it, so callers check before handing it to LocateUsData.
        /// </summary>
        public List<BranchLocation> ServiceResponse { get; set; }
        public object Exception { get; set; }

    }
    public class BranchInfo
    {
        /// <summary>
        /// Read as an int, so any leading zeros are lost here and later restored when LocateUsData
        /// pads the code to six digits.
        /// </summary>
        public int BrcCd { get; set; }
        public string BrcName { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Address { get; set; }
        public string tele1 { get; set; }
        public int pincode { get; set; }
        public string IFSCCode { get; set; }
        public string MICRCODE { get; set; }
    }
}
