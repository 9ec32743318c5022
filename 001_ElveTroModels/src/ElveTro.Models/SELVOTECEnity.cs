/*
 * Collects bank-side shapes with no logic in any of them. These are an account balance view that
 * wraps an Account, account and card-limit detail records, and account list entries. There are
 * also ATM and branch locator data with a location query, a message request carrying mobile number
 * and IMEI, and an event record of session, device and customer identifiers. Nested objects and
 * strings are null unless noted.
 */
namespace ElveTro.Models
{
    public class AccountBalanceDto
    {
        /// <summary>
        /// Account is null until assigned, so reading Account.AccountNumber on a fresh instance
        /// throws NullReferenceException; only CustomerName starts as an empty string.
        /// </summary>
        public Account Account { get; set; }
        /// <summary>
        /// Balances are doubles here while Account.Balance is a string, so filling one from the
        /// other needs parsing or formatting; for example, "1500.75" must become 1500.75.
        /// </summary>
        public double ClearBalance { get; set; }
        public double TotalBalance { get; set; }
        public double TotalDebit { get; set; }
        public double TotalCredit { get; set; }
        public double LienBal { get; set; }
        public double SanctionAmount { get; set; }
        public string CustomerName { get; set; } = "";
        public string ExpiryDate { get; set; }
    }

    public class AccountDetails
    {
        public string AccountNo { get; set; }
        /// <summary>
        /// LbrCode is an int while Account.BranchCode is a string, so branch values must be
        /// converted when moving between the two.
        /// </summary>
        public int LbrCode { get; set; }
        public string PrdAccountNumber { get; set; }
        public string BranchName { get; set; }
        public string CardHolderName { get; set; }
        public string AccountType { get; set; }
        /// <summary>
        /// Card limits are strings, so comparing a limit against an amount requires parsing it
        /// first.
        /// </summary>
        public string ATMLimit { get; set; }
        public string POSLimit { get; set; }
        public string ECOMLimit { get; set; }
        public string ContactlessLimit { get; set; }
    }

    public class AccountDetailsDALLAVEXRequest
    {
        public string MobileNumber { get; set; }
        public string TextMessage { get; set; }
        public string IMEI { get; set; }
    }
    public class AccountDetailsDALLAVEXResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }

    public class AccountDetailsList
    {
        public string IFSCCode { get; set; }
        public int AccountStatus { get; set; }
        public string AccountType { get; set; }
        public string AccountNo { get; set; }
        public string customerId { get; set; }
        public string CustomerName { get; set; }
        public string BranchId { get; set; }
        public string ProductType { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string pinCode { get; set; }
        public string PanNo { get; set; }
        public string Email { get; set; }
        public string MobileNo { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string Add4 { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescriptions { get; set; }
        public string DateOfBirth { get; set; }
        public string acctBal { get; set; }
        public string legderbal { get; set; }
        public string modeofopr { get; set; }
        public string AcctID { get; set; }
        public string OpenDate { get; set; }
    }

    public class AccountList
    {
        public string ResponseAccountNumber { get; set; }
        /// <summary>
        /// ResponseBRcode is an int and reads 0 until set. ResponseAccountNumber and
        /// ResponseAccountNumber15Dig are separate strings, and nothing here keeps them consistent.
        /// </summary>
        public int ResponseBRcode { get; set; }
        public string ResponseCustomerNumber { get; set; }
        public string ResponseAccountNumber15Dig { get; set; }
        public string CustomerName { get; set; }
        public string AccountType { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string City { get; set; }
        public string PinCode { get; set; }
        public string PanNo { get; set; }
        public string ProductCode { get; set; }
        public string EmailId { get; set; }
        public string AadharNo { get; set; }
        public string PagerNo { get; set; }
        public string RelOff { get; set; }
        public string CkycNo { get; set; }
        public string DOB { get; set; }
        public string ATMNo { get; set; }
        public string State { get; set; }
    }

    public class Atm
    {
        public string State { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Coordinates are strings here, unlike the float fields of AtmLocatorRequest, so matching
        /// a row to a query means parsing them.
        /// </summary>
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string Address { get; set; }
        public string Branch { get; set; }
        public string PhoneNo { get; set; }
        public string Email { get; set; }
        public string add1 { get; set; }
        public string WorkHour1 { get; set; }
        public string Telephone { get; set; }
        public string WorkHour2 { get; set; }
        public string Locker { get; set; }
        public string WorkhourSunday { get; set; }
        public string AtmY { get; set; }
        public string ClosedOn { get; set; }
        public string amountxyz { get; set; }
        public string ATM_id { get; set; }
    }

    public class AtmLocatorDto
    {
        public int BranchCode { get; set; }
        public string BranchName { get; set; }
        public string Address { get; set; }
        public string CityCode { get; set; }
        /// <summary>
        /// PinCode, Tele1 and Tele2 are ints, so they keep no leading zeros or separators and
        /// cannot exceed 2,147,483,647; a ten-digit number such as 9876543210 does not fit.
        /// </summary>
        public int PinCode { get; set; }
        public string CountryCode { get; set; }
        public int Tele1 { get; set; }
        public int Tele2 { get; set; }
        public string FaxNo1 { get; set; }
        public string MorningTime { get; set; }
        public string EveningTime { get; set; }
        public string MICRCode { get; set; }
        public string IFSCCode { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
    }

    public class AtmLocatorRequest
    {
        /// <summary>
        /// A float keeps about seven significant digits, so 72.8776559 is held as roughly 72.87766.
        /// RangeKM holds whole numbers only and defaults to 0.
        /// </summary>
        public float Lattitude { get; set; }
        public float Longitude { get; set; }
        public int RangeKM { get; set; }
    }

    public class BBKFRMRequest
    {
        /// <summary>
        /// Every field is a string and null until set, and the type itself requires none of them,
        /// so a caller has to fill the identifiers it needs before use.
        /// </summary>
        public string EventSNRefNo { get; set; }
        public string EventChannel { get; set; }
        public string CustomerCode { get; set; }
        public string DeviceID { get; set; }
        public string IpAddress { get; set; }
        public string PhoneNumber { get; set; }
        public string SessionId { get; set; }
        public string Username { get; set; }
        public string AccountNumber { get; set; }
        public string CustomerLocalTime { get; set; }
        public string EventResultReason { get; set; }
        public string EventSystemName { get; set; }
    }
}
