// Stand-in for the bank's FSwitch middleware (not available here): loan applications (leads) taken from the app.
using System;
using System.Collections.Generic;

namespace BankServer
{
    public partial class Bank
    {
        public List<LoanLead> LoanLeads { get; set; } = new List<LoanLead>();
    }

    /// <summary>A customer's request to be called about a loan, at a preferred branch.</summary>
    public partial class LoanLead
    {
        public string AppNo { get; set; }
        public string CustNo { get; set; }
        public string LoanType { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string Branch { get; set; }
        public DateTime Date { get; set; }
    }
}
