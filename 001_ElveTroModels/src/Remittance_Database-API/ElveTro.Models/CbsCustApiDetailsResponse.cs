/*
 * Returns a flat customer and account profile: address, branch, identity numbers, joint holders,
 * balances and status, plus a ResponseStatus. Every field is a string, including Balance,
 * DrawingPower, LienAmount, AccountOpenDate and BirthDate. Consumers must parse those values and
 * handle null for any field that was not supplied.
 */
namespace ElveTro.Models
{
    public class CbsCustApiDetailsResponse
    {
        public string AccountNo { get; set; }
        public string AccountType { get; set; }
        public string panNo { get; set; }
        public string Email { get; set; }
        public string Country { get; set; }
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
        public string AccountName { get; set; }
        public string AccountOpenDate { get; set; }
        public string AccountProduct { get; set; }
        public string AccountStatus { get; set; }
        public string ModeofOperationCode { get; set; }
        /// <summary>
        /// Joint holders sit in three fixed properties, so a fourth holder has no place without
        /// adding a property.
        /// </summary>
        public string JointHolder1 { get; set; }
        public string JointHolder2 { get; set; }
        public string JointHolder3 { get; set; }
        public string GLSubHeadCode { get; set; }
        public string SolId { get; set; }
        /// <summary>
        /// DrawingPower, LienAmount and Balance are strings; compare them only after parsing.
        /// </summary>
        public string DrawingPower { get; set; }
        public string LienAmount { get; set; }
        public string AccountSolID { get; set; }
        public string Balance { get; set; }
        public string AadharNo { get; set; }
        public string VoterRegNo { get; set; }
        public string BirthDate { get; set; }
        public string Birthplace { get; set; }
        public string gender { get; set; }
        public string Nationality { get; set; }
        public string AcctcurCode { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
