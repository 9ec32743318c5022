/*
 * Validates a notification request by its key.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetNotificationRequest : IValidate
    {
        public string key { get; set; }

        public string CustNo { get; set; }
        public List<string> Validate()
        {
            List<string> response = new List<string>();
            // The key is trimmed, then compared case-sensitively, so " NOTIFICATION " passes but
            // "notification" fails; a null key throws.
            if (key.Trim() != "NOTIFICATION")
            {
                response.Add("Invalid Key");
            }
            return response;
        }
    }
}
