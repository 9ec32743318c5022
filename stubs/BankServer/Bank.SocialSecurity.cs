// Stand-in for the bank's FSwitch middleware (not available here): enrolments in the government's insurance schemes.
using System;
using System.Collections.Generic;

namespace BankServer
{
    public partial class Bank
    {
        public List<Enrolment> Enrolments { get; set; } = new List<Enrolment>();
    }

    /// <summary>A customer's enrolment in PMSBY (accident cover) or PMJBY (life cover), its premium debited from Account.</summary>
    public partial class Enrolment
    {
        /// <summary>The yearly premium of each scheme, by the app's RequestType.</summary>
        public static readonly Dictionary<string, double> Premiums = new Dictionary<string, double> { ["PMSBY"] = 20, ["PMJBY"] = 436 };

        public string Scheme { get; set; }
        public string CustNo { get; set; }
        public string Account { get; set; }
        public string NomineeName { get; set; }
        public string NomineeRelation { get; set; }
        public string NomineeDob { get; set; }
        public string NomineeMinor { get; set; }
        public string GuardianName { get; set; }
        public double Premium { get; set; }
        public DateTime Date { get; set; }
    }
}
