// Stand-in for the bank's FSwitch middleware (not available here): BBPS bill payments — the biller catalogue, the bills
// billers hold for their customers, fetches, payments, saved billers and complaints.
using System;
using System.Collections.Generic;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public partial class Bank
    {
        public BbpsState Bbps { get; set; } = new BbpsState();

        /// <summary>The BBPS GL account, where a bill payment's transfer puts the money, and the settlement account it is posted on to.</summary>
        BankAccount BbpsGl => Find(Bbps.Accounts.GetValueOrDefault("BBPSGLACCNUM")).Account;
        BankAccount BbpsSettlement => Find(Bbps.Accounts.GetValueOrDefault("BBPSTOACCNUM")).Account;

        /// <summary>A transfer the customer made into the BBPS GL account that no bill payment has used yet, of those that fit.</summary>
        Transfer BbpsTransfer(Customer customer, Func<Transfer, bool> fits) =>
            Transfers.FirstOrDefault(t => t.CustNo == customer.CustNo && t.To == Bbps.Accounts.GetValueOrDefault("BBPSGLACCNUM") && t.Status == "COMPLETED" && fits(t)
                && !Bbps.Payments.Any(p => p.Rrn == t.Rrn) && !Bbps.Postings.Any(p => p.Rrn == t.Rrn));

        /// <summary>True if the transfer rrn moved amount from the customer into the BBPS GL account and is not used yet.</summary>
        public bool BbpsCredited(Customer customer, string rrn, double amount) =>
            BbpsTransfer(customer, t => t.Rrn == rrn && Math.Abs(t.Amount - amount) < 0.005) != null;

        /// <summary>The RRN of an unused transfer of amount from the account into the BBPS GL account, or null.</summary>
        public string BbpsDebit(Customer customer, string account, double amount) =>
            BbpsTransfer(customer, t => t.From == account && Math.Abs(t.Amount - amount) < 0.005)?.Rrn;

        /// <summary>Posts an offline payment's amount from the BBPS GL account to the settlement account.</summary>
        public void BbpsPost(string rrn, double amount, string narration)
        {
            BbpsGl?.Post("D", amount, narration, rrn);
            BbpsSettlement?.Post("C", amount, narration, rrn);
        }

        public Complaint BbpsComplain(string type, Customer customer, string transactionRefId, string against, string disposition, string description)
        {
            var complaint = new BbpsComplaint
            {
                ComplaintId = Reference("OBC", 9), Type = type, CustNo = customer.CustNo, TransactionRefId = transactionRefId,
                ParticipationType = against, Disposition = disposition, Description = description, Date = DateTime.Now
            };
            Bbps.Complaints.Add(complaint);
            return new Complaint { ComplaintId = complaint.ComplaintId, ComplaintStatus = complaint.Status, OpenComplaint = "Y" };
        }

        /// <summary>A new reference: the prefix and as many random digits as asked.</summary>
        public static string Reference(string prefix, int digits) =>
            prefix + string.Concat(Enumerable.Range(0, digits).Select(_ => random.Next(10)));
    }

    public class BbpsState
    {
        /// <summary>The bank's BBPS GL configuration (FSwitchBBPSAccountDetailsRequest): BBPSGLACCNUM, BBPSGLIFSC, BBPSFROMLBR, ...</summary>
        public Dictionary<string, string> Accounts { get; set; } = new Dictionary<string, string>();
        public List<Category> Categories { get; set; } = new List<Category>();
        public List<BbpsBiller> Billers { get; set; } = new List<BbpsBiller>();
        /// <summary>Bills fetched (BillFetchAppRequest), by their validation id.</summary>
        public List<BbpsFetch> Fetches { get; set; } = new List<BbpsFetch>();
        /// <summary>GL postings of offline payments (FSwitchImpsBillPaymentRequest), by payment reference.</summary>
        public List<BbpsPosting> Postings { get; set; } = new List<BbpsPosting>();
        public List<BbpsPayment> Payments { get; set; } = new List<BbpsPayment>();
        public List<BbpsSaved> Saved { get; set; } = new List<BbpsSaved>();
        public List<BbpsComplaint> Complaints { get; set; } = new List<BbpsComplaint>();

        public BbpsBiller Biller(string billerId) => Billers.FirstOrDefault(b => b.BillerId == billerId?.Trim());
    }

    /// <summary>A biller: Fetch "MANDATORY" (bills are fetched) or "NOT_SUPPORTED" (offline: paid without a fetch).</summary>
    public class BbpsBiller
    {
        public string BillerId { get; set; }
        public string Name { get; set; }
        public double CategoryId { get; set; }
        public string Category { get; set; }
        public string Fetch { get; set; } = "MANDATORY";
        /// <summary>"Exact", "Exact and above", "Exact and below" or "Any".</summary>
        public string Exactness { get; set; } = "Exact";
        public string Status { get; set; } = "ACTIVE";
        public string City { get; set; }
        /// <summary>The customer parameters, in order (name, FieldType, MinLength, MaxLength, IsMandatory).</summary>
        public List<CustomerParams> Params { get; set; } = new List<CustomerParams>();
        public List<BbpsBill> Bills { get; set; } = new List<BbpsBill>();
    }

    /// <summary>A bill the biller holds for a customer, found by the customer's parameters ('|'-joined, in the biller's order).</summary>
    public class BbpsBill
    {
        public string Params { get; set; }
        public string CustomerName { get; set; }
        public string BillNumber { get; set; }
        public string BillDate { get; set; }
        public string DueDate { get; set; }
        public string Period { get; set; }
        public double Amount { get; set; }
        /// <summary>The BBPS reference of the payment that paid it; null while unpaid.</summary>
        public string PaidBy { get; set; }
    }

    public class BbpsFetch
    {
        public string ValidationId { get; set; }
        public string BillerId { get; set; }
        public string Params { get; set; }
        public string BillNumber { get; set; }
        public string CustNo { get; set; }
        public DateTime Date { get; set; }
    }

    public class BbpsPosting
    {
        public string PaymentRefId { get; set; }
        public string Rrn { get; set; }
        public double Amount { get; set; }
        public string CustNo { get; set; }
        /// <summary>The BBPS reference of the payment sent with it; null until then.</summary>
        public string UsedBy { get; set; }
    }

    public class BbpsPayment
    {
        public string TransactionRefId { get; set; }
        public string PaymentRefId { get; set; }
        public string TransactionId { get; set; }
        public string CustNo { get; set; }
        /// <summary>The payer's mobile, and the mobile given for the biller's SMS.</summary>
        public string Mobile { get; set; }
        public string CustomerMobile { get; set; }
        public string FromAccount { get; set; }
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string Category { get; set; }
        public string Params { get; set; }
        public string CustomerName { get; set; }
        public string BillNumber { get; set; }
        public string BillDate { get; set; }
        public string DueDate { get; set; }
        public string Period { get; set; }
        public double BillAmount { get; set; }
        public double Amount { get; set; }
        public double Fee { get; set; }
        public string Channel { get; set; }
        public string Mode { get; set; }
        public string Rrn { get; set; }
        public string Status { get; set; } = "SUCCESS";
        public DateTime Date { get; set; }
    }

    /// <summary>A saved biller: the name and the JSON the app saved (SendBillFetchDetailsOther, quotes as the app sent them).</summary>
    public class BbpsSaved
    {
        public string CustNo { get; set; }
        public string Name { get; set; }
        public string Json { get; set; }
        public DateTime Date { get; set; }
    }

    public class BbpsComplaint
    {
        public string ComplaintId { get; set; }
        /// <summary>"Transaction" or "Service".</summary>
        public string Type { get; set; }
        public string CustNo { get; set; }
        public string TransactionRefId { get; set; }
        public string ParticipationType { get; set; }
        public string Disposition { get; set; }
        public string Description { get; set; }
        public string Status { get; set; } = "ASSIGNED";
        public DateTime Date { get; set; }
    }
}
