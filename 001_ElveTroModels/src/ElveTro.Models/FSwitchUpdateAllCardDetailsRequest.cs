/*
 * Carries a full set of card settings in one request, including per-channel statuses and limits,
 * international statuses and a contactless limit. Of these fields, only the limits are checked.
 * Validate checks the ATM, POS, ECOM and contactless limits in that order and adds one message for
 * each negative value. It returns an empty list when all of them pass.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchUpdateAllCardDetailsRequest:IValidate
    {
        public string CardNo { get; set; }
        public string MaxLimit { get; set; }
        public string ExpDt { get; set; }
        public string COffSet { get; set; }
        public string OTP { get; set; }
        public string ATMStatus { get; set; }
        public string POSStatus { get; set; }
        public string ECOMStatus { get; set; }
        public string ATMLimit { get; set; }
        public string POSLimit { get; set; }
        public string ECOMLimit { get; set; }
        public string IntAction { get; set; }
        public int LbrCode { get; set; }
        public string PrdAccountNumber { get; set; }
        public string ContactlessLimit { get; set; }
        public string ContactlessStatus { get; set; }
        public string IntlATMStatus { get; set; }
        public string IntlPOSStatus { get; set; }
        public string IntlECOMStatus { get; set; }
        public string IntlContactlessStatus { get; set; }
        public string CustNo { get; set; }
        public string Enid { get; set; }
        public string Status { get; set; }

        public string ChanelId { get; set; }
        public string RequestType { get; set; }
        /// <summary>
        /// Null or empty limits are skipped, so a partial update that sets only ATMLimit checks
        /// only that field. "0" passes because only values below zero are rejected: "-5" adds
        /// "Invalid ATM Limit".
        /// </summary>
        public List<string> Validate()
        {
            List<string> error = new List<string>();
            if (!string.IsNullOrEmpty(ATMLimit))
            {
                // Convert.ToInt32 throws FormatException for non-numeric text such as "abc". It
                // throws OverflowException for values outside the Int32 range such as
                // "3000000000". Either input ends Validate with an exception instead of a list
                // entry.
                if(Convert.ToInt32(ATMLimit) < 0)
                {
                    error.Add("Invalid ATM Limit");
                }
            }
            if (!string.IsNullOrEmpty(POSLimit))
            {
                if (Convert.ToInt32(POSLimit) < 0)
                {
                    error.Add("Invalid POS Limit");
                }
            }
            if (!string.IsNullOrEmpty(ECOMLimit))
            {
                if (Convert.ToInt32(ECOMLimit) < 0)
                {
                    error.Add("Invalid ECOM Limit");
                }
            }
            if (!string.IsNullOrEmpty(ContactlessLimit))
            {
                if (Convert.ToInt32(ContactlessLimit) < 0)
                {
                    error.Add("Invalid ContactLess Limit");
                }
            }
           
            return error;
        }
    }
}
