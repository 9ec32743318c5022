/*
 * Returns a cheque book request as one flat object. It covers branch location and codes, account
 * and customer identity, address, the requested book options, and a reference number with a
 * request date. Every value is a string, including NoofBooks, BookSize and InstrumentType, even
 * though the request type sends those as ints, so moving between the two needs conversion.
 */
namespace ElveTro.Models
{
    public class CbsChequeBookReqResponse
    {
		public string BranchPincode { get; set; }
		public string BranchAddress1 { get; set; }
		public string BranchAddress2 { get; set; }
		public string BranchAddress3 { get; set; }
		public string BranchState { get; set; }
		public string BranchCity { get; set; }

		public string IFSCCode { get; set; }
		public string MICRCode { get; set; }
		public string accountType { get; set; }
		public string accountNumber { get; set; }
		public string panNo { get; set; }

		public string AccountStatus { get; set; }
		public string Email { get; set; }
		public string State { get; set; }
		public string PinCode { get; set; }
		public string City { get; set; }
		public string Add3 { get; set; }
		public string Add2 { get; set; }
		public string Add1 { get; set; }
		public string FullName { get; set; }
		public string BranchId { get; set; }
		public string BranchName { get; set; }
		public string MobileNo { get; set; }
		public string customerId { get; set; }
		public string Country { get; set; }
		public string NoofBooks { get; set; }
		public string BookSize { get; set; }
		public string InstrumentType { get; set; }
		public string CustAdd { get; set; }
		public string BranchAdd { get; set; }
		/// <summary>
		/// ReferenceNo and RequestDate are strings with no format imposed here.
		/// </summary>
		public string ReferenceNo { get; set; }
        public string RequestDate { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
