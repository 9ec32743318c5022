// Stand-in for the bank's FSwitch middleware (not available here): standing instructions.
using System;
using System.Collections.Generic;

namespace BankServer
{
    public partial class Bank
    {
        public List<StandingInstruction> StandingInstructions { get; set; } = new List<StandingInstruction>();
    }

    /// <summary>A customer's order to pay Amount from DebitAcctNo to CreditAcctNo every Frequency (D, M, Q, H, Y) from
    /// StartDate to EndDate. Status "Active" or "Deleted".</summary>
    public partial class StandingInstruction
    {
        public string SiNo { get; set; }
        public string CustNo { get; set; }
        public string DebitAcctNo { get; set; }
        public string CreditAcctNo { get; set; }
        public double Amount { get; set; }
        public string Frequency { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime NextExecutionDate { get; set; }
        public string Period { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; } = "Active";
        public DateTime Created { get; set; }
    }
}
