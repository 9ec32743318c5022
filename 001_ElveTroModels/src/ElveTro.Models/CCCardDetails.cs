/*
 * Describes one card: its status, per-channel statuses and limits for domestic and international
 * use, the linked account and branch, validity dates and holder details. Lists of these are
 * returned in CCGetCardDetailsResopnse.CCCardDetails.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CCCardDetails
    {
        /// <summary>
        /// CardNo and UnMaskCardNo are set independently, and the same holds for AccountNo and
        /// UnMaskAccountNo.
        /// </summary>
        public string CardNo { get; set; }
        public string UnMaskCardNo { get; set; }
        public string CardStatus { get; set; }
        public string ATMStatus { get; set; }
        public string POSStatus { get; set; } 
        public string ECOMStatus { get; set; }
        public string ContactlessStatus { get; set; }
        public string IntlATMStatus { get; set; }
        public string IntlPOSStatus { get; set; }
        public string IntlECOMStatus { get; set; }
        public string IntlContactlessStatus { get; set; }
        public string AccountNo { get; set; }
        public string UnMaskAccountNo { get; set; }
        /// <summary>
        /// Defaults to 0 when not set.
        /// </summary>
        public int LbrCode { get; set; }
        public string PrdAccountNumber { get; set; }
        public string BranchName { get; set; }
        public string CardHolderName { get; set; }
        public string AccountType { get; set; }
        /// <summary>
        /// Limits are strings, so any arithmetic or comparison needs parsing by the caller.
        /// </summary>
        public string ATMLimit { get; set; }
        public string POSLimit { get; set; }
        public string ECOMLimit { get; set; }
        public string ContactlessLimit { get; set; }
        public string ValidFrom { get; set; }
        public string Expirydate { get; set; }
        public string StatusReason { get; set; }
        public string EnrollmentId { get; set; }
        public string DeliverIndex { get; set; }
        public string Maxlimit { get; set; }
        public string CustomersetAmt { get; set; }
        public string blockStatus { get; set; }
        public string DeliveryChannelBlockStatus { get; set; }
        public string CardType { get; set; }
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public bool isFIS { get; set; }

        /// <summary>
        /// Holds AccountDetails, a different type from the CCAccountDetails used by the request
        /// models; null until assigned.
        /// </summary>
        public List<AccountDetails> accountDetails {get;set;}
    }
}
