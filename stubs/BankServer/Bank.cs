// Stand-in for the bank's FSwitch middleware (not available here): the bank's state, kept in memory, seeded from seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace BankServer
{
    public class Bank
    {
        public List<Customer> Customers { get; set; } = new List<Customer>();
        public List<Sms> Sms { get; set; } = new List<Sms>();

        public static Bank Load(string path) => JsonConvert.DeserializeObject<Bank>(File.ReadAllText(path));

        public (Customer Customer, BankAccount Account) Find(string accountNumber)
        {
            foreach (var customer in Customers)
                foreach (var account in customer.Accounts)
                    if (account.Number == accountNumber) return (customer, account);
            return (null, null);
        }
    }

    public class Customer
    {
        public string CustNo { get; set; }
        public string Name { get; set; }
        public string MobileNo { get; set; }
        public string EmailId { get; set; }
        public string Address { get; set; }
        public List<BankAccount> Accounts { get; set; } = new List<BankAccount>();
    }

    public class BankAccount
    {
        public string Number { get; set; }
        public string Type { get; set; }
        public bool Primary { get; set; }
        public int BranchCode { get; set; }
        public string Ifsc { get; set; }
        public string Mmid { get; set; }
        public List<Entry> Ledger { get; set; } = new List<Entry>();

        public double Credits => Ledger.Where(e => e.Type == "C").Sum(e => e.Amount);
        public double Debits => Ledger.Where(e => e.Type == "D").Sum(e => e.Amount);
        public double Balance => Math.Round(Credits - Debits, 2);
    }

    /// <summary>One ledger line: Type "C" credit / "D" debit.</summary>
    public class Entry
    {
        public DateTime Date { get; set; }
        public string Type { get; set; }
        public double Amount { get; set; }
        public string Description { get; set; }
        public string InstrumentNo { get; set; } = "";
    }

    /// <summary>A text message handed to the SMS gateway.</summary>
    public record Sms(string Sender, string Recipient, string Text);
}
