/*
 * Offline registration request holding an OTP, request and page details, and a list of
 * OfflineCustomerDetails records. Nothing here validates the request or its records.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchOfflineRegistrationRequest
    {
        public string OTP { get; set; }
        public string RequestType { get; set; }
        public string PageMode { get; set; }
        public string LBrCode { get; set; }
        public string UserCd { get; set; }
        public string longName { get; set; }
        public bool isViewOnly { get; set; }
        /// <summary>
        /// One entry per account or customer row being registered. The list may be null if the
        /// sender omits it.
        /// </summary>
        public List<OfflineCustomerDetails> OfflineRegistrationDetails { get; set; }
    }

		/// <summary>
		/// Customer and account details for offline registration, mostly strings. Dates, PIN code,
		/// mobile and identity numbers stay unparsed text.
		/// </summary>
		public class OfflineCustomerDetails
		{
        public string BranchName { get; set; }
        public string modeofopr { get; set; }
        public string UserStatus { get; set; }
        public string UserName { get; set; }
        public string AccountType { get; set; }
        public string IFSCode { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string panNo { get; set; }
        public string Email { get; set; }
        public string FromDate { get; set; }
        public string Country { get; set; }
        public string PinCode { get; set; }
        public string City { get; set; }
        public string primaryYN { get; set; }
        public string CustName { get; set; }
        public string CustNo { get; set; }
        public string Address3 { get; set; }
        public string Address2 { get; set; }
        public string Address1 { get; set; }
        /// <summary>
        /// BranchCode is an int while BrCd is a string. Both are kept, and nothing here keeps them
        /// consistent.
        /// </summary>
        public int BranchCode { get; set; }
        public string BrCd { get; set; }
        public string AccountNo { get; set; }
        public string State { get; set; }
        public string ToDate { get; set; }
        public string ProductCode { get; set; }
        public string AadharNo { get; set; }
        public string RelOff { get; set; }
        public string CkycNo { get; set; }
        public string DateOfBirth { get; set; }
        public string ATMNo { get; set; }
    }
}
