/*
 * Request to create a fixed deposit in the core banking system. It gives the product code, tenure,
 * amount, frequency, funding account, interest payout type and a tax-saver flag, plus lists of
 * joint holders and nominees. Both tenure fields are strings here, while FSwitchFdCreationRequest
 * holds them as ints.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchFDCBSCreationRequest
    {
        public string ProductCode { get; set; }
        public string TenureInDays { get; set; }
        public string TenureInMonths { get; set; }
        public double Amount { get; set; }
        public string Frequency { get; set; }
        public string TransferAccountNumber { get; set; }
        public string InterestPayableType { get; set; }
        public string TaxSaverFDYN { get; set; }
        /// <summary>
        /// There is one entry per joint holder and one per nominee, so a deposit can have several
        /// of each.
        /// </summary>
        public List<CbsGetJointHoldersNameRequest> objCbsGetJointHoldersNameRequest { get; set; }
        public List<CbsGetNominationNameDetails> objCbsGetNominationNameDetails { get; set; }
    }
}
