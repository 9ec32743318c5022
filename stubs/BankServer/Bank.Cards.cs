// Stand-in for the bank's FSwitch middleware (not available here): each debit card's channels, limits and their maxima,
// hot-listing and PIN; debit-card requests per account and the customers' cardless cash withdrawals.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BankServer
{
    public partial class Card
    {
        public string Cvv { get; set; }
        public string EnrollmentId { get; set; }
        /// <summary>Hot-listed (blocked) by the customer; Status stays as it was.</summary>
        public bool Blocked { get; set; }
        public bool AtmOn { get; set; } = true;
        public bool PosOn { get; set; } = true;
        public bool EcomOn { get; set; } = true;
        public bool ContactlessOn { get; set; } = true;
        public int AtmLimit { get; set; }
        public int PosLimit { get; set; }
        public int EcomLimit { get; set; }
        public int ContactlessLimit { get; set; }
        public int AtmMax { get; set; }
        public int PosMax { get; set; }
        public int EcomMax { get; set; }
        public int ContactlessMax { get; set; }
        /// <summary>Hash of the card's (green) PIN; null until set.</summary>
        public string PinHash { get; set; }
        /// <summary>Set when a green-PIN OTP was validated, until the PIN is set.</summary>
        public bool PinOtpValidated { get; set; }

        /// <summary>The number as the bank shows it: first 6 and last 4 digits.</summary>
        public string Masked => Number.Substring(0, 6) + "XXXXXX" + Number.Substring(12);

        /// <summary>"BLOCKED" when hot-listed, else "ACTIVE" / "INACTIVE".</summary>
        public string State => Blocked ? "BLOCKED" : Status.ToUpperInvariant();
    }

    public partial class BankAccount
    {
        public List<DebitCardRequest> DebitCardRequests { get; set; } = new List<DebitCardRequest>();
    }

    public partial class Customer
    {
        public List<CardlessWithdrawal> CardlessWithdrawals { get; set; } = new List<CardlessWithdrawal>();

        /// <summary>The customer's card by its full or masked number.</summary>
        public Card FindCard(string cardNo) =>
            Cards.FirstOrDefault(c => !string.IsNullOrEmpty(cardNo) && (c.Number == cardNo.Trim() || c.Masked == cardNo.Trim().ToUpperInvariant()));
    }

    public class DebitCardRequest
    {
        public string Reference { get; set; }
        public string Reason { get; set; }
        public string DeliveryAddress { get; set; }
        public DateTime Date { get; set; }
        public string Status { get; set; } = "Requested";
    }

    public class CardlessWithdrawal
    {
        public string Account { get; set; }
        public double Amount { get; set; }
        public DateTime Date { get; set; }
        public string Status { get; set; }
    }
}
