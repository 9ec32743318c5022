// Stand-in for the bank's FSwitch middleware (not available here): the customers' payees — IMPS and within-bank payees
// (FSwitchManagePayeeRequest) and NEFT/RTGS payees (FSwitchAddNeftRtgsPayeeRequest).
using System.Collections.Generic;
using ElveTro.Models;

namespace BankServer
{
    public partial class Customer
    {
        /// <summary>Within-bank (A2A) and IMPS (P2A account + IFSC, P2P mobile + MMID) payees.</summary>
        public List<FSwitchPayeeRecord> Payees { get; set; } = new List<FSwitchPayeeRecord>();
        /// <summary>NEFT/RTGS payees (Type "NEFTRTGS").</summary>
        public List<NeftRtgsList> NeftPayees { get; set; } = new List<NeftRtgsList>();
    }
}
