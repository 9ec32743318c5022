// Stand-in for the bank's FSwitch middleware (not available here): the transfer ledger — money moved between accounts,
// the transfers made (for the IMPS and NEFT/RTGS histories), transfer limits per customer and product, and other banks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BankServer
{
    public partial class Bank
    {
        /// <summary>Every transfer made, oldest first.</summary>
        public List<Transfer> Transfers { get; set; } = new List<Transfer>();
        /// <summary>Branches of other banks by IFSC (the IFSC check).</summary>
        public List<OtherBranch> OtherBranches { get; set; } = new List<OtherBranch>();
        /// <summary>Accounts at other banks (the NPCI name lookup; transfers to them leave this bank).</summary>
        public List<OtherAccount> OtherAccounts { get; set; } = new List<OtherAccount>();
        /// <summary>The limits a customer has until the customer sets them.</summary>
        public List<TransferLimit> DefaultLimits { get; set; } = new List<TransferLimit>();

        public const string BankName = "OblaVo Bank";

        /// <summary>The customer's limits (the bank's defaults until first changed).</summary>
        public List<TransferLimit> LimitsOf(Customer customer) =>
            customer.Limits ??= DefaultLimits.Select(l => new TransferLimit { Product = l.Product, Description = l.Description, Modes = l.Modes, Max = l.Max, Current = l.Current }).ToList();

        /// <summary>What the customer transferred today under a limit.</summary>
        public double UsedToday(Customer customer, TransferLimit limit) =>
            Transfers.Where(t => t.CustNo == customer.CustNo && t.Date.Date == DateTime.Today && limit.Covers(t.Mode)).Sum(t => t.Amount);

        /// <summary>The bank name of an IFSC: this bank's branches (from its accounts), then other banks'; null if unknown.</summary>
        public string BankOf(string ifsc) =>
            Customers.Any(c => c.Accounts.Any(a => a.Ifsc == ifsc)) ? BankName : OtherBranches.FirstOrDefault(b => b.Ifsc == ifsc)?.Bank;

        /// <summary>A transfer by the customer: checks the TPIN hash, the source account, the beneficiary (an account of this bank
        /// for INTRA; of this bank or another for INTER, NEFT, RTGS), the limit and the balance; then debits the source, credits
        /// the target where it is an account of this bank, and records the transfer with its RRN. Returns the error otherwise.</summary>
        public (Transfer Transfer, string Error) Transfer(Customer customer, string mode, string fromAccount, string toAccount, double amount,
            string tpinHash, string ifsc = null, string name = null, string remark = null)
        {
            mode = mode?.ToUpperInvariant();
            if (customer == null) return (null, "Invalid customer");
            if (customer.TpinHash == null || tpinHash != customer.TpinHash) return (null, "Invalid TPIN");
            var from = customer.Accounts.FirstOrDefault(a => a.Number == fromAccount);
            if (from == null) return (null, "Invalid debit account number");
            if (!(amount > 0)) return (null, "Invalid amount");
            var (holder, to) = Find(toAccount);
            var other = OtherAccounts.FirstOrDefault(a => a.Number == toAccount && (string.IsNullOrEmpty(ifsc) || a.Ifsc == ifsc));
            if (to == null && (mode == "INTRA" || other == null)) return (null, "Invalid beneficiary account number");
            if (to == from) return (null, "Debit and credit account cannot be the same");
            var limit = LimitsOf(customer).FirstOrDefault(l => l.Covers(mode));
            if (limit != null && UsedToday(customer, limit) + amount > limit.Current)
                return (null, $"Amount exceeds your daily {limit.Description} limit. Remaining limit: {limit.Current - UsedToday(customer, limit):0.00}");
            if (from.Balance < amount) return (null, "Insufficient balance");

            int no = Transfers.Count + 1;
            var transfer = new Transfer
            {
                Rrn = mode == "NEFT" || mode == "RTGS" ? $"OBLV{mode[0]}{DateTime.Now:yyMMdd}{no:D6}" : $"{DateTime.Now:yyMMdd}{no:D6}",
                Mode = mode, CustNo = customer.CustNo, From = from.Number, To = toAccount, Amount = Math.Round(amount, 2), Date = DateTime.Now,
                Ifsc = to != null ? to.Ifsc : other.Ifsc, Name = to != null ? holder.Name : other.Name, Remark = remark, Status = "COMPLETED"
            };
            if (!string.IsNullOrWhiteSpace(name) && to == null) transfer.Name = name;
            var via = mode == "INTRA" ? "Transfer" : mode == "INTER" ? "IMPS" : mode;
            from.Post("D", amount, $"{via} to {transfer.Name}", transfer.Rrn);
            to?.Post("C", amount, $"{via} from {customer.Name}", transfer.Rrn);
            Transfers.Add(transfer);
            return (transfer, null);
        }
    }

    public partial class Customer
    {
        /// <summary>The customer's transfer limits; null until first read (then the bank's defaults).</summary>
        public List<TransferLimit> Limits { get; set; }
    }

    /// <summary>One transfer: Mode INTRA / INTER (IMPS) / NEFT / RTGS; Rrn is its reference (the UTR for NEFT and RTGS).</summary>
    public class Transfer
    {
        public string Rrn { get; set; }
        public string Mode { get; set; }
        public string CustNo { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Ifsc { get; set; }
        public string Name { get; set; }
        public double Amount { get; set; }
        public string Remark { get; set; }
        public DateTime Date { get; set; }
        public string Status { get; set; }
    }

    /// <summary>A daily limit on the transfers of the modes it covers (space-separated); Max is the most it may be set to.</summary>
    public class TransferLimit
    {
        public string Product { get; set; }
        public string Description { get; set; }
        public string Modes { get; set; }
        public double Max { get; set; }
        public double Current { get; set; }

        public bool Covers(string mode) => (Modes ?? "").Split(' ').Contains(mode);
    }

    public class OtherBranch
    {
        public string Ifsc { get; set; }
        public string Bank { get; set; }
        public string Branch { get; set; }
    }

    public class OtherAccount
    {
        public string Number { get; set; }
        public string Ifsc { get; set; }
        public string Name { get; set; }
    }
}
