// Stand-in for the bank's FSwitch middleware (not available here): fixed and recurring deposits.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BankServer
{
    public partial class Bank
    {
        /// <summary>Every customer's term deposits, open and closed.</summary>
        public List<Deposit> Deposits { get; set; } = new List<Deposit>();
    }

    /// <summary>The terms of a term deposit, whose money is the balance of the customer's deposit account (type TDA) of the
    /// same Number: an FD (Amount put in once) or an RD (Amount each month). Rate is % a year.</summary>
    public partial class Deposit
    {
        /// <summary>The schemes the app offers, by code (OpenFD's productscheme_FinSelectionIndexChanged).</summary>
        public static readonly Dictionary<string, string> Schemes = new Dictionary<string, string>
        {
            ["FMOGP"] = "FIXED DEPOSIT-MONTHLY INTEREST SCHEME", ["KLDGP"] = "FIXED DEPOSIT-REINVESTMENT SCHEME",
            ["RDGFI"] = "RECURRING DEP FI SCHEME", ["RDOGP"] = "RECURRING DEPOSIT"
        };
        /// <summary>The bank's FD rates, % a year, by the fewest months they apply from; an RD earns 0.5 less.</summary>
        public static readonly SortedList<int, double> Rates = new SortedList<int, double> { [6] = 6.0, [12] = 6.75, [24] = 7.0 };
        public static double RateFor(bool recurring, int months) => Rates.LastOrDefault(r => r.Key <= months).Value - (recurring ? 0.5 : 0);
        /// <summary>The rate cut when a deposit is closed before maturity.</summary>
        public const double PrematurePenalty = 1.0;

        public string CustNo { get; set; }
        public string Number { get; set; }
        public string Scheme { get; set; }
        public double Amount { get; set; }
        public double Rate { get; set; }
        public int Months { get; set; }
        public int Days { get; set; }
        public DateTime OpenDate { get; set; }
        /// <summary>The customer's account the deposit was paid from and is paid back to.</summary>
        public string RepayAccount { get; set; }
        public string Nominee { get; set; }
        public string AutoRenewal { get; set; } = "N";
        /// <summary>"Active" or "Closed".</summary>
        public string Status { get; set; } = "Active";
        public DateTime? ClosedOn { get; set; }
        public double PaidOut { get; set; }

        public bool Recurring => Scheme == "RDGFI" || Scheme == "RDOGP";
        public DateTime MaturityDate => OpenDate.AddMonths(Months).AddDays(Days);

        /// <summary>Simple interest on what was deposited, at a rate, from opening to a day.</summary>
        public double Interest(double deposited, DateTime until, double rate) => Math.Round(deposited * rate / 100 * Math.Max(0, (until.Date - OpenDate.Date).Days) / 365, 2);

        /// <summary>What the deposit pays at maturity, compounded quarterly: once for an FD, per instalment for an RD.</summary>
        public double MaturityValue => Math.Round(Recurring
            ? Enumerable.Range(1, Months).Sum(k => Amount * Math.Pow(1 + Rate / 400, k / 3.0))
            : Amount * Math.Pow(1 + Rate / 400, (Months + Days / 30.0) / 3), 2);

        /// <summary>What was deposited plus the interest earned so far (nothing once closed).</summary>
        public double Outstanding(double deposited) => Status == "Closed" ? 0 : deposited + Interest(deposited, DateTime.Now < MaturityDate ? DateTime.Now : MaturityDate, Rate);

        /// <summary>What closing today pays: before maturity the interest so far at the rate less the penalty, else the maturity value.</summary>
        public double ClosureAmount(double deposited) =>
            DateTime.Now >= MaturityDate ? MaturityValue : Math.Round(deposited + Interest(deposited, DateTime.Now, Math.Max(0, Rate - PrematurePenalty)), 2);
    }
}
