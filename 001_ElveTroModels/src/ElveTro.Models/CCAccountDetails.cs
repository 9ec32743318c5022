/*
 * Flat set of account and customer fields. It is used as the list item type of AccountDetails in
 * CCAtmHotMarkingRequest, CCGetCardDetails and CCUpdateAllCardDetailsRequest.
 */
namespace ElveTro.Models
{
    public class CCAccountDetails
    {
        /// <summary>
        /// The only numeric field. An unset branch code reads 0, while every other field here is a
        /// string that reads null.
        /// </summary>
        public int BranchCode { get; set; }
        public string AccountNo { get; set; }
        /// <summary>
        /// A separate string from AccountNo; nothing here derives one from the other.
        /// </summary>
        public string AccountNo15Dig { get; set; }
        public string AccountType { get; set; }
        /// <summary>
        /// CustName and CustomerName are independent properties, so filling one leaves the other
        /// null.
        /// </summary>
        public string CustName { get; set; }
        public string UserName { get; set; }
        public string MOD { get; set; }
        public string CustNo { get; set; }
        public string MobileNo { get; set; }
        public string ProductCode { get; set; }
        public string DebitCardNo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAddress1 { get; set; }
        public string CustomerAddress2 { get; set; }
        public string CustomerAddress3 { get; set; }
        public string EmailId { get; set; }
        public string City { get; set; }
        public string PinCode { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string IFSCCode { get; set; }
        public string PanNo { get; set; }
        public string MMID { get; set; }
    }
}
