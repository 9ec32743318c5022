// Stand-in for the bank's FSwitch middleware (not available here): each account's cheques — the books issued, the
// cheque-book requests, stopped cheques and Positive Pay entries; a cheque is paid when the ledger holds its number.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BankServer
{
    public partial class BankAccount
    {
        /// <summary>Cheque books issued on the account: leaves First .. First + Leaves - 1, numbered with 6 digits.</summary>
        public List<ChequeBook> ChequeBooks { get; set; } = new List<ChequeBook>();
        public List<ChequeBookRequest> ChequeBookRequests { get; set; } = new List<ChequeBookRequest>();
        public List<StoppedCheque> StoppedCheques { get; set; } = new List<StoppedCheque>();
        public List<PositivePayEntry> PositivePay { get; set; } = new List<PositivePayEntry>();

        public bool Issued(string chequeNo) =>
            chequeNo?.Length == 6 && int.TryParse(chequeNo, out var n) && ChequeBooks.Any(b => n >= b.First && n < b.First + b.Leaves);

        /// <summary>The ledger's debit that paid the cheque, if it was presented and paid.</summary>
        public Entry PaidCheque(string chequeNo) => Ledger.FirstOrDefault(e => e.Type == "D" && e.InstrumentNo == chequeNo);

        public StoppedCheque Stopped(string chequeNo) => StoppedCheques.FirstOrDefault(s => s.ChequeNo == chequeNo);
    }

    public class ChequeBook
    {
        public int First { get; set; }
        public int Leaves { get; set; }
    }

    public class ChequeBookRequest
    {
        public string Reference { get; set; }
        public int Leaves { get; set; }
        public string DeliveryAddress { get; set; }
        public DateTime Date { get; set; }
        public string Status { get; set; } = "Requested";
    }

    public class StoppedCheque
    {
        public string ChequeNo { get; set; }
        public string Reason { get; set; }
        public DateTime Date { get; set; }
    }

    public class PositivePayEntry
    {
        public string Reference { get; set; }
        public string ChequeNo { get; set; }
        public string ChequeDate { get; set; }
        public double Amount { get; set; }
        public string Payee { get; set; }
        public string Remarks { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
