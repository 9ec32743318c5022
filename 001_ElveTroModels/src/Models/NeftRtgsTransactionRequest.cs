/*
 * Three transfer shapes: a detailed transaction request, a compact request and a compact response.
 * The detailed request carries accounts, names, amount, a numeric payment type, TPIN, OTP,
 * remitter and payee details, commission, risk category and a scheduler flag. It also has RRN and
 * response code and message fields on the request itself.
 */
namespace ElveTro.Models
{
    public class NeftRtgsTransactionRequest
    {
        public string FromAccNo { get; set; }
        public string ToAccNo { get; set; }
        public string ToName { get; set; }
        public double Amount { get; set; }
        public string Remarks { get; set; }
        public int PaymentType { get; set; }
        public string TPin { get; set; }
        public string OTP { get; set; }
        public string Ifsc { get; set; }
        public string CustNo { get; set; }
        public string payeeAdd { get; set; }
        public string RemAddress { get; set; }
        public string RemIfsc { get; set; }
        public string payeeMobileNumber { get; set; }
        public string RemMobileNumber { get; set; }
        public string FromAccountType { get; set; }
        public string ToAccountType { get; set; }
        public string Commission { get; set; }
        public string RemType { get; set; }
        /// <summary>
        /// isScheduler reads false unless a caller sets it.
        /// </summary>
        public bool isScheduler { get; set; }
        public string CustRiskCat { get; set; }
        public string RequestType { get; set; }
        public string RRN { get; set; }
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }

    }


    /// <summary>
    /// This compact request uses an int BranchCode and TransType and a double BenefNo, whereas the
    /// detailed request keeps identifiers as strings.
    /// </summary>
    public class NEFT_RTGS_TransactionRequest
    {
        public  int TransType { get; set; }
        public double BenefNo { get; set; }
        public string AccountNumber { get; set; }
        public int BranchCode { get; set; }
        public double Amount { get; set; }
        public string Remarks { get; set; }
        public string EmailId { get; set; }
        public string BenefAcctNo { get; set; }
        public string BenfName { get; set; }
        public string IFSCCode { get; set; }

    }

    /// <summary>
    /// SetNo and ScrollNo are ints here but strings in NeftRtgsDto, so copying between the two
    /// needs conversion.
    /// </summary>
    public class NEFT_RTGS_TransactionResponse
    {
        public int MsgId { get; set; }
        public string DefErrMsg { get; set; }
        public int SetNo { get; set; }
        public int ScrollNo { get; set; }
        public string BatchCode { get; set; }
        public string TransNo { get; set; }
        public ResponseStatus ResponseStatus { get; set; }

    }


}
