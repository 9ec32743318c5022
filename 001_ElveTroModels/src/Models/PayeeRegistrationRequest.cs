/*
 * Payee registration request with a mobile number, an int request type, a status flag, payee
 * details, branch, bank and city, and request and activation dates.
 */
namespace ElveTro.Models
{
    public class PayeeRegistrationRequest
    {
        public string mobileNumber { get; set; }
        public int requestType { get; set; }
        public string statusFlag { get; set; }

        /// <summary>
        /// These nine payee fields default to "NA" instead of null, so an unset field reads as "NA"
        /// and string.IsNullOrEmpty treats it as present. The fields from branchName onward stay
        /// null until set.
        /// </summary>
        public string customerNumber { get; set; } = "NA";
        public string payeeType { get; set; } = "NA";
        public string payeeSubType { get; set; } = "NA";
        public string payeeName { get; set; } = "NA";
        public string accountNumber { get; set; } = "NA";
        public string ifscCode { get; set; } = "NA";
        public string payeeMobileNumber { get; set; } = "NA";
        public string payeeMmid { get; set; } = "NA";
        public string accountType { get; set; } = "NA";

        public string branchName { get; set; }
        public string bankName { get; set; }
        public string city { get; set; }

        public string requestDate { get; set; }
        public string ActivationDate { get; set; }

    }
}
