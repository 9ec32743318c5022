/*
 * The request carries only CardNo, and the response returns card, account and holder details with
 * a ResponseStatus. Every other response field is a string, so limits, dates and status flags
 * arrive as text with no format enforced.
 */
namespace ElveTro.Models
{
    public class CbsFETCHCardRequest
    {
        public string CardNo { get; set; }
    }
    public class CbsFETCHCardResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
        public string CardNo { get; set; }
        public string CardDesc { get; set; }
        public string OverTransActChannel { get; set; }
        /// <summary>
        /// DomesticAtmLimit is the first of six limit strings; the other five, split by domestic or
        /// overseas and by POS or Ecom, sit at the end of the class.
        /// </summary>
        public string DomesticAtmLimit { get; set; }
        public string Resp { get; set; }
        public string MsgNo { get; set; }
        public string Msg { get; set; }
        public string expiryDate { get; set; }
        public string StatusAction { get; set; }
        public string blockDate { get; set; }
        /// <summary>
        /// activeInactive, StatusAction, statusReason and statusDescription are separate strings,
        /// and nothing keeps them consistent with one another.
        /// </summary>
        public string activeInactive { get; set; }
        public string AccNumber { get; set; }
        public string AccountDescription { get; set; }
        public string AccSts { get; set; }
        public string PartId { get; set; }
        public string firstName { get; set; }
        public string LastName { get; set; }
        public string statusReason { get; set; }
        public string primaryAccountNumber { get; set; }
        public string blockedBy { get; set; }
        public string BlockTime { get; set; }
        public string issueDate { get; set; }
        public string cardType { get; set; }
        public string statusDescription { get; set; }
        public string domesticPosLimit { get; set; }
        public string overseasAtmLimit { get; set; }
        public string overseasPosLimit { get; set; }
        public string domesticEcomLimit { get; set; }
        public string overseasEcomLimit { get; set; }
    }
}
