/*
 * Declares two plain data holders with no logic: a statement-row record whose fields are all
 * strings, and a static class holding one set of account, branch, contact and total values for the
 * whole process.
 */
namespace PrineRo.Views.Enquiries
{
    /// <summary>
    /// Every property is a string, so dates and amounts carry no numeric type here; any parsing or
    /// formatting happens wherever values are set or read.
    /// </summary>
    public class PDFStatementData
    {
        public string Date { get; set; }
        public string ValueDate { get; set; }
        public string UPIDetails { get; set; }
        public string ChequeNo { get; set; }
        public string InOut { get; set; }
        public string Amount { get; set; }
        public string Balance { get; set; }

    }

    /// <summary>
    /// All members are static, so only one copy exists per application domain; each assignment
    /// replaces the value for every reader until overwritten.
    /// </summary>
    public static class details
    {
        public static string BranchPincode { get; set; }
        public static string BranchCity { get; set; }
        public static string BranchAddress3 { get; set; }
        public static string BranchAddress2 { get; set; }
        public static string BranchAddress1 { get; set; }
        public static string BranchCode { get; set; }
        public static string BranchName { get; set; }

        public static string Telephone { get; set; }
        public static string Mobile { get; set; }


        /// <summary>
        /// These totals are doubles while Total is a string, and nothing here derives Total from
        /// them.
        /// </summary>
        public static double CreditTotal { get; set; }
        public static double DebitTotal { get; set; }
        public static string Total { get; set; }


        public static string panNo { get; set; }
        public static string Email { get; set; }
        public static string Country { get; set; }
        public static string State { get; set; }
        public static string PinCode { get; set; }
        public static string City { get; set; }
        public static string Name { get; set; }
        public static string AccountNumber { get; set; }
        public static string AccountNo15Dig { get; set; }
        public static string ClosingBalance { get; set; }
        public static string OpeningBalance { get; set; }
        public static string OpenDate { get; set; }
        public static string AcountType { get; set; }
        public static string Address3 { get; set; }
        public static string Address2 { get; set; }
        public static string Address1 { get; set; }
        public static string MICRCode { get; set; }
        public static string IFSCCode { get; set; }
        public static string BranchState { get; set; }
    }
}
