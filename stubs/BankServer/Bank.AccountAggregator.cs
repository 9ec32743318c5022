// Stand-in for the bank's FSwitch middleware (not available here): Account Aggregator — the AAs the bank works with,
// the AA login sessions, and the consents a customer gives at an AA (their state, and the data fetched under them).
using System;
using System.Collections.Generic;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public partial class Bank
    {
        /// <summary>The bank's own address as the app reached it (the AAs' consent pages are served beside it).</summary>
        public string BaseUrl;

        public List<Entityinfo> Aggregators { get; set; } = new List<Entityinfo>();
        /// <summary>How long (seconds) the app may keep asking for the data of an FI request.</summary>
        public int AaFetchDataSeconds { get; set; } = 60;
        /// <summary>AA login session id -> customer number.</summary>
        public Dictionary<string, string> AaSessions { get; set; } = new Dictionary<string, string>();
        public List<AaConsent> AaConsents { get; set; } = new List<AaConsent>();

        public AaConsent ConsentByHandle(string handle) => AaConsents.FirstOrDefault(c => c.Handle == handle);
    }

    /// <summary>A consent request at an AA: "PENDING" until the customer approves ("APPROVED") or rejects ("REJECTED") it.</summary>
    public class AaConsent
    {
        public string Handle { get; set; }
        public string Id { get; set; }
        public string CustNo { get; set; }
        public string AaId { get; set; }
        public string Vua { get; set; }
        public string TxnId { get; set; }
        public string SessionId { get; set; }
        public string FiStart { get; set; }
        public string FiEnd { get; set; }
        public string Status { get; set; } = "PENDING";
        /// <summary>The FI data request made under the approved consent, and the range it asked for.</summary>
        public string FiSessionId { get; set; }
        public string FiFrom { get; set; }
        public string FiTo { get; set; }
    }
}
