using System;
using System.Linq;
using BankServer;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class ChequeTests
    {
        readonly BankFixture bank;

        public ChequeTests(BankFixture bank) => this.bank = bank.Reset();

        BankAccount Savings => bank.Bank.ByCustNo("100001").Accounts[0];

        /// <summary>Asha logs in, closes the advertisement and opens a service of the dashboard's Services tab.</summary>
        TextScreen Open(string service)
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            screen.Tap("othersevices");
            screen.Tap(service);
            return screen;
        }

        static string StopCheque(TextScreen screen, string chequeNo, string tpin = "5678")
        {
            screen.Pick("accountlist", "001100100000101");
            screen.Type("chequeno", chequeNo);
            screen.Pick("Reason", "PAYMENT STOPPED BY DRAWER");
            screen.Type("tpin", tpin);
            return screen.Tap("Confirm");
        }

        static string RequestChequeBook(TextScreen screen, string tpin)
        {
            screen.Pick("accountlist", "001100100000101");
            screen.Pick("Number of Leaves", "25");
            screen.Type("tpin", tpin);
            screen.Toggle("Deliver to the Registered Address");
            screen.Toggle("termscheck");
            return screen.Tap("Submit");
        }

        static string AddPositivePay(TextScreen screen, string chequeNo, string amount)
        {
            screen.Pick("accountlist", "001100100000101");
            screen.Type("Cheque Number", chequeNo);
            screen.Type("Enter Beneficiary Name", "Ravi Kumar");
            screen.Type("Amount", amount);
            screen.Type("Enter remark", "Rent for December");
            return screen.Tap("Submit");
        }

        [Fact]
        public void ChequeBookRequestIsRegisteredForTheRegisteredAddress()
        {
            var result = RequestChequeBook(Open("Cheque Book Request"), "5678");

            var request = Assert.Single(Savings.ChequeBookRequests);
            Assert.Equal(25, request.Leaves);
            Assert.StartsWith("12 MG Road, Pune, Maharashtra, 411001", request.DeliveryAddress);
            Assert.Contains($"Your request for a cheque book of 25 leaves is registered, reference {request.Reference}", result);
        }

        [Fact]
        public void StoppingAnIssuedChequeStopsIt()
        {
            var result = StopCheque(Open("Stop Cheque"), "000102");

            Assert.Contains("Payment of cheque 000102 is stopped (PAYMENT STOPPED BY DRAWER)", result);
            Assert.Equal("PAYMENT STOPPED BY DRAWER", Assert.Single(Savings.StoppedCheques).Reason);
        }

        [Fact]
        public void FateOfAChequeIsItsStateInTheBank()
        {
            Savings.StoppedCheques.Add(new StoppedCheque { ChequeNo = "000104", Reason = "INSTRUMENT REPORTED LOST", Date = new DateTime(2026, 1, 5) });
            var screen = Open("Fate of Cheque");
            screen.Pick("accountlist", "001100100000101");

            string Fate(string no) { screen.Type("chequeno", no); var s = screen.Tap("Confirm"); screen.Answer("OK"); return s; }

            Assert.Contains("Cheque 000101 is paid on 09-01-2025 for Rs. 2500.50", Fate("000101"));
            Assert.Contains("Cheque 000104 is stopped since 05-01-2026 (INSTRUMENT REPORTED LOST)", Fate("000104"));
            Assert.Contains("Cheque 000103 is unpaid", Fate("000103"));
        }

        [Fact]
        public void PositivePayRegistersTheCheque()
        {
            var result = AddPositivePay(Open("Positive Pay"), "000103", "60000");

            var entry = Assert.Single(Savings.PositivePay);
            Assert.Equal(("000103", 60000.0, "Ravi Kumar"), (entry.ChequeNo, entry.Amount, entry.Payee));
            Assert.Contains("== Popup: SuccessPopup", result);
            Assert.Contains($"Positive Pay details of cheque 000103 for Rs. 60000.00 are registered, reference {entry.Reference}", result);
        }

        [Fact]
        public void PositivePayHistoryListsTheAccountsEntries()
        {
            Savings.PositivePay.Add(new PositivePayEntry { ChequeNo = "000110", ChequeDate = "02/12/2026", Amount = 75000, Payee = "Meera Iyer", Reference = "PP1" });
            var screen = Open("Positive Pay History");

            var list = screen.Pick("Account Number", "001100100000101");

            Assert.Contains("- 02/12/2026\n  Meera Iyer\n  000110\n  75000", list.Replace("\r", ""));
        }

        // The rules the cheque jobs rest on.

        [Fact]
        public void ChequeBookWithAWrongTpinIsRefused()
        {
            var result = RequestChequeBook(Open("Cheque Book Request"), "1111");

            Assert.Contains("Invalid TPIN", result);
            Assert.Empty(Savings.ChequeBookRequests);
        }

        [Fact]
        public void StopChequeNeedsTheChequeNumber()
        {
            var screen = Open("Stop Cheque");
            screen.Pick("accountlist", "001100100000101");

            Assert.Contains("Please enter instrument number", screen.Tap("Confirm"));
            Assert.Empty(Savings.StoppedCheques);
        }

        [Fact]
        public void OnlyAnIssuedUnstoppedChequeCanBeStopped()
        {
            var screen = Open("Stop Cheque");
            StopCheque(screen, "000102");
            screen.Answer("OK");

            Assert.Contains("Cheque 000102 is already stopped", screen.Tap("Confirm"));
            screen.Answer("OK");
            Assert.Contains("Cheque 000999 is not issued to account 001100100000101", StopCheque(screen, "000999"));
            Assert.Single(Savings.StoppedCheques);
        }

        [Fact]
        public void PositivePayNeedsAnAmountOfFiftyThousandAndAnUnstoppedCheque()
        {
            Savings.StoppedCheques.Add(new StoppedCheque { ChequeNo = "000105", Reason = "INSTRUMENT REPORTED LOST", Date = DateTime.Now });
            var screen = Open("Positive Pay");

            Assert.Contains("Please enter valid amount", AddPositivePay(screen, "000103", "1.2.3"));
            Assert.Contains("Minimum amount should be  50000", AddPositivePay(screen, "000103", "4000"));
            Assert.Contains("Cheque 000105 is stopped", AddPositivePay(screen, "000105", "60000"));
            Assert.Empty(Savings.PositivePay);
        }
    }
}
