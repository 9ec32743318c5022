// Stand-in for the bank's FSwitch middleware (not available here): the bank's state, kept in memory, seeded from seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElveTro.Models;
using Newtonsoft.Json;

namespace BankServer
{
    /// <summary>The bank's state. Each area of handlers keeps its own part of it in a partial file beside this one.</summary>
    public partial class Bank
    {
        /// <summary>The bank's SMS gateway number, which the app's device-binding SMS goes to (AppState.MSG_RECEIPENT).</summary>
        public const string Gateway = "9000000000";
        static readonly Random random = new Random();

        public List<Customer> Customers { get; set; } = new List<Customer>();
        /// <summary>Every SMS through the gateway: received from phones, and sent by the bank (Sender = Gateway).</summary>
        public List<Sms> Sms { get; set; } = new List<Sms>();
        /// <summary>Device id -> the GUID issued to it at device binding.</summary>
        public Dictionary<string, string> Devices { get; set; } = new Dictionary<string, string>();
        /// <summary>The OTP last issued, by "mobile|RequestType".</summary>
        public Dictionary<string, string> Otps { get; set; } = new Dictionary<string, string>();
        /// <summary>The app versions that may still log in.</summary>
        public List<string> AppVersions { get; set; } = new List<string>();

        public static Bank Load(string path) => JsonConvert.DeserializeObject<Bank>(File.ReadAllText(path));

        /// <summary>The app's PIN hash (CryptoHelpers.GeneratePasswordHash): lower-case hex SHA-256 of the PIN's UTF-8, for PINs the app sends in plain.</summary>
        public static string Hash(string pin) =>
            string.Concat(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(pin ?? "")).Select(b => b.ToString("x2")));

        public Customer ByCustNo(string custNo) => Customers.FirstOrDefault(c => c.CustNo == custNo?.Trim());

        /// <summary>The customer whose device sent the request: the one logged in with the headers' access token, else
        /// the one (of custNo, if given) on the mobile number that the headers carry, bound at device binding.</summary>
        public Customer Caller(FSwitchInputHeaders headers, string custNo = null) =>
            Customers.FirstOrDefault(c => c.AccessToken != null && c.AccessToken == headers?.JwtToken && c.MobileNo == headers.MobileNo && (custNo == null || c.CustNo == custNo))
            ?? Customers.FirstOrDefault(c => c.MobileNo == headers?.MobileNo && (custNo == null || c.CustNo == custNo));

        /// <summary>Sends an SMS from the bank's gateway.</summary>
        public void SendSms(string recipient, string text) => Sms.Add(new Sms(Gateway, recipient, text));

        /// <summary>Issues a new 6-digit OTP for a request type and sends it to the mobile by SMS.</summary>
        public string IssueOtp(string mobile, string requestType, string purpose)
        {
            var otp = random.Next(100000, 1000000).ToString();
            Otps[mobile + "|" + requestType] = otp;
            SendSms(mobile, $"{otp} is your OTP for {purpose}. Do not share it with anyone. - OblaVo Bank");
            return otp;
        }

        /// <summary>True if otp is the one last issued to the mobile for the request type (an OTP validation step).</summary>
        public bool CheckOtp(string mobile, string requestType, string otp) =>
            !string.IsNullOrEmpty(otp) && Otps.TryGetValue(mobile + "|" + requestType, out var issued) && issued == otp;

        /// <summary>As CheckOtp, for the request that the OTP authorises: a matched OTP is used up.</summary>
        public bool UseOtp(string mobile, string requestType, string otp) => CheckOtp(mobile, requestType, otp) && Otps.Remove(mobile + "|" + requestType);

        public (Customer Customer, BankAccount Account) Find(string accountNumber)
        {
            foreach (var customer in Customers)
                foreach (var account in customer.Accounts)
                    if (account.Number == accountNumber) return (customer, account);
            return (null, null);
        }
    }

    public partial class Customer
    {
        public string CustNo { get; set; }
        public string Name { get; set; }
        public string MobileNo { get; set; }
        public string EmailId { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PinCode { get; set; }
        public string Pan { get; set; }
        /// <summary>Mobile banking: "Unregistered", "Registered" (no MPIN set yet) or "Active".</summary>
        public string Registration { get; set; } = "Unregistered";
        /// <summary>The token given to the customer's branch for registration without a card.</summary>
        public string BranchToken { get; set; }
        /// <summary>GeneratePasswordHash of the MPIN and TPIN; null until first set.</summary>
        public string MpinHash { get; set; }
        public string TpinHash { get; set; }
        public string AccessToken { get; set; }
        public DateTime? LastLogin { get; set; }
        public List<BankAccount> Accounts { get; set; } = new List<BankAccount>();
        public List<Card> Cards { get; set; } = new List<Card>();

        public BankAccount Primary => Accounts.FirstOrDefault(a => a.Primary) ?? Accounts.FirstOrDefault();
    }

    /// <summary>A debit card on one of the customer's accounts. Expiry is MM/YY.</summary>
    public partial class Card
    {
        public string Number { get; set; }
        public string Expiry { get; set; }
        public string Account { get; set; }
        public string Status { get; set; } = "Active";
    }

    public partial class BankAccount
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

        /// <summary>Posts a ledger line dated now: "C" credit, "D" debit.</summary>
        public Entry Post(string type, double amount, string description, string instrumentNo = "")
        {
            var entry = new Entry { Date = DateTime.Now, Type = type, Amount = Math.Round(amount, 2), Description = description, InstrumentNo = instrumentNo };
            Ledger.Add(entry);
            return entry;
        }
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
