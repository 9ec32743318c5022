/*
 * Holds three types: a charges request, a transfer request and a charges response.
 * CBSNEFTRTGSChargesRequest groups its fields into Must, account-to-account and Optional regions,
 * but regions enforce nothing, so every field, amounts included, is a nullable string the caller
 * must fill. CbsNeftRtgsTransRequest uses a typed PaymentType and Amount.
 * CBSNEFTRTGSChargesResponse holds only a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CBSNEFTRTGSChargesRequest
    {
        #region Must
        /// <summary>
        /// Branch codes are strings here, while CbsFundTransferRequest uses ints, so values passed
        /// between the two types need converting.
        /// </summary>
        public string CustAccBranchCode { get; set; }
        public string CustAccountno { get; set; }
        public string ATMBranchCode { get; set; }
        /// <summary>
        /// TrnAmount and TrnFees are strings, so any arithmetic needs parsing first, and null means
        /// the value was never set.
        /// </summary>
        public string TrnAmount { get; set; }
        public string TrnFees { get; set; }
        public string TransType { get; set; }
        public string AcquirerId { get; set; }
        public string CardAcpterminalId { get; set; }
        public string CardAcpId { get; set; }
        public string CardAcpNameLoc { get; set; }
        public string RRN { get; set; }
        public string AtmTransNo { get; set; }
        public string MaskedCardNo { get; set; }
        public string AuthorisationId { get; set; }
        #endregion

        #region Must For NEFT,RTGS And IMPS
        //For Transfering Funds from Account to Account (and vise versa)
        //Acount A
        public string FromAccBranchCode { get; set; }
        public string FromAccountNo { get; set; }
        //Account B
        public string ToAccBranchCode { get; set; }
        public string ToAccountNo { get; set; }
        #endregion

        #region Optional
        public string NoOfTransactions { get; set; }
        public string Rem_Narration { get; set; }

        public string Ben_Narration { get; set; }
        public string RollbackLoc { get; set; }

        #endregion
    }
    public class CbsNeftRtgsTransRequest
    {

        /// <summary>
        /// PaymentType is an int and Amount a double, so both read 0 when unset.
        /// </summary>
        public int PaymentType { get; set; }
        public string FromAccNo { get; set; }
        public string FromBranchCode { get; set; }
        public string ToAccNo { get; set; }
        public string ToBranchCode { get; set; }
        public double Amount { get; set; }
        public string Narration { get; set; }
        public string Remarks { get; set; }
        public string Email { get; set; }
        public string MobileNo { get; set; }
        public string RRN { get; set; }
        /// <summary>
        /// PaymentNetwork is a free string; nothing ties it to the PaymentType value.
        /// </summary>
        public string PaymentNetwork { get; set; }
        public string ToIfsc { get; set; }
        public string PayeeName { get; set; }
        public string FromName { get; set; }
        public string ToName { get; set; }
        public string ToMobileNo { get; set; }
        public string FromMobileNo { get; set; }
        public string FromAccountType { get; set; }
        public string ToAccountType { get; set; }
        public string CustNo { get; set; }
        public string Commission { get; set; }
        public string RemType { get; set; }
    }
    public class CBSNEFTRTGSChargesResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
