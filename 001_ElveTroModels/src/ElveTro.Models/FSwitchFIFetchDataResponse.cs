/*
 * Holds the account data returned by an FI fetch. The top-level record links a profile, a summary
 * and transactions, and adds the account type, masked account number, version and linked account
 * reference. Summary holds balances, limits, branch and IFSC details, and status. Transaction
 * holds one posting. Most amounts are strings, but Transaction.amount is a double, so balances and
 * transaction amounts need different parsing when they are compared.
 */
using System;

namespace ElveTro.Models
{
    public class FSwitchFIFetchDataResponse
    {
        public Profile_FetchData Profile { get; set; }
        public Summary Summary { get; set; }
        public Transactions Transactions { get; set; }
        public string type { get; set; }
        public string maskedAccNumber { get; set; }
        public string version { get; set; }
        public string linkedAccRef { get; set; }
    }
    /// <summary>
    /// Account summary. currentBalance, currentODLimit and drawingLimit are strings and must be
    /// parsed before doing arithmetic on them.
    /// </summary>
    public class Summary
    {
        public Pending Pending { get; set; }
        public string currentBalance { get; set; }
        /// <summary>
        /// These fields are typed as object, so no particular shape or type is fixed for their
        /// values.
        /// </summary>
        public object currency { get; set; }
        public object exchgeRate { get; set; }
        /// <summary>
        /// DateTime is a value type, so when no value is given this field keeps default(DateTime)
        /// rather than null.
        /// </summary>
        public DateTime balanceDateTime { get; set; }
        public string type { get; set; }
        public object branch { get; set; }
        public string facility { get; set; }
        public string ifscCode { get; set; }
        public object micrCode { get; set; }
        public object openingDate { get; set; }
        public string currentODLimit { get; set; }
        public string drawingLimit { get; set; }
        public string status { get; set; }
    }
    /// <summary>
    /// One transaction. Its amount is numeric, but its running balance is text.
    /// </summary>
    public class Transaction
    {
        public string type { get; set; }
        public string mode { get; set; }
        public double amount { get; set; }
        public string currentBalance { get; set; }
        /// <summary>
        /// Both timestamps are non-nullable, so a missing value shows up as default(DateTime) and
        /// not as null.
        /// </summary>
        public DateTime transactionTimestamp { get; set; }
        public DateTime valueDate { get; set; }
        public string txnId { get; set; }
        public string narration { get; set; }
        public string reference { get; set; }
    }
}
