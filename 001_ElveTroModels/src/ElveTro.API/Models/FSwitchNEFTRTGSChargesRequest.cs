/*
 * Charges request holding 23 string fields that describe accounts, branches, card acceptor
 * details, reference numbers and narrations. No method here checks any of them. An absent value
 * stays null rather than empty.
 */
namespace ElveTro.Models
{
    public class FSwitchNEFTRTGSChargesRequest
    {
        public string CustAccBranchCode { get; set; }
        public string CustAccountno { get; set; }
        public string ATMBranchCode { get; set; }
        /// <summary>
        /// TrnAmount, TrnFees and NoOfTransactions are strings, so anything that needs them as
        /// numbers must parse them itself.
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
        public string FromAccBranchCode { get; set; }
        public string FromAccountNo { get; set; }
        public string FromMMID { get; set; }
        public string ToAccBranchCode { get; set; }
        public string ToAccountNo { get; set; }
        public string NoOfTransactions { get; set; }
        public string Rem_Narration { get; set; }
        public string Ben_Narration { get; set; }
        public string RollbackLoc { get; set; }
    }
}
