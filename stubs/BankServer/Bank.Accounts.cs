// Stand-in for the bank's FSwitch middleware (not available here): the accounts' master data, interest, loans and the
// statements the bank mails.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BankServer
{
    public partial class Bank
    {
        /// <summary>The e-mails the bank has sent (statements), oldest first.</summary>
        public List<Mail> Mails { get; set; } = new List<Mail>();
        /// <summary>The bank's tax deduction account number, printed on TDS certificates.</summary>
        public string Tan { get; set; } = "PNEO01234B";
    }

    public partial class BankAccount
    {
        /// <summary>The product (scheme) the account was opened under.</summary>
        public string Product { get; set; }
        public DateTime Opened { get; set; }
        public string Status { get; set; } = "Active";
        public string ModeOfOperation { get; set; } = "Self";
        public double Lien { get; set; }
        public List<string> JointHolders { get; set; } = new List<string>();
        /// <summary>Interest, % a year: paid on a deposit's balance, charged on a loan's.</summary>
        public double Rate { get; set; }
        /// <summary>A loan account's terms (Type "LAA"); its ledger debits the disbursement and credits the repayments.</summary>
        public LoanTerms Loan { get; set; }

        public string BranchName => $"Branch {BranchCode:000}";

        /// <summary>The balance at the end of the day.</summary>
        public double BalanceOn(DateTime day) =>
            Math.Round(Ledger.Where(e => e.Date.Date <= day.Date).Sum(e => e.Type == "C" ? e.Amount : -e.Amount), 2);

        /// <summary>The ledger lines dated within the days from..to, in date order.</summary>
        public List<Entry> Between(DateTime from, DateTime to) =>
            Ledger.Where(e => e.Date.Date >= from.Date && e.Date.Date <= to.Date).OrderBy(e => e.Date).ToList();

        /// <summary>Interest earned on the day-end credit balances of the days from..to (none after today), at Rate.</summary>
        public double InterestBetween(DateTime from, DateTime to)
        {
            double interest = 0;
            for (var day = from.Date; day <= to.Date && day <= DateTime.Today; day = day.AddDays(1))
                interest += Math.Max(0, BalanceOn(day)) * Rate / 100 / 365;
            return Math.Round(interest, 2);
        }
    }

    /// <summary>A loan's sanction: the amount, when, for how many months; the EMI follows from them and the account's Rate.</summary>
    public class LoanTerms
    {
        public double Sanctioned { get; set; }
        public DateTime SanctionDate { get; set; }
        public int Months { get; set; }

        public DateTime Expiry => SanctionDate.AddMonths(Months);

        public double Emi(double rate)
        {
            var r = rate / 12 / 100;
            return Math.Round(r == 0 ? Sanctioned / Months : Sanctioned * r * Math.Pow(1 + r, Months) / (Math.Pow(1 + r, Months) - 1), 2);
        }

        /// <summary>EMI dates: monthly from a month after sanction.</summary>
        public IEnumerable<DateTime> EmiDates() => Enumerable.Range(1, Months).Select(i => SanctionDate.AddMonths(i));
    }

    /// <summary>An e-mail the bank sent.</summary>
    public record Mail(string To, string Subject, string Body, DateTime Sent);

    static class Dates
    {
        /// <summary>Parses a date the app sends: dd-MM-yyyy or dd/MM/yyyy; null if it is neither.</summary>
        public static DateTime? Parse(string text) =>
            DateTime.TryParseExact(text?.Trim(), new[] { "dd-MM-yyyy", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : (DateTime?)null;
    }
}
