using System;
using System.IO;
using System.Linq;
using Android.App;
using UglyToad.PdfPig;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class DepositTests
    {
        const string Fd = "001100700000104", Savings = "001100100000101";
        readonly BankFixture bank;
        public DepositTests(BankFixture bank) => this.bank = bank.Reset();

        /// <summary>Asha logs in and opens "Open FD / RD" on the dashboard's services tab.</summary>
        TextScreen DepositMenu()
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            screen.Tap("othersevices");
            Assert.Contains("== FDRDOptionPage", screen.Tap("Open FD / RD"));
            return screen;
        }

        [Fact]
        public void ViewDepositsAndDownloadTheFdAdvice()
        {
            var screen = DepositMenu();
            var list = screen.Tap("View \nFD/RD");
            Assert.Contains("== FDViewScreen", list);
            Assert.Contains(Fd, list);

            var details = screen.Tap(Fd);
            Assert.Contains("== DetailedFDViewScreen", details);
            Assert.Contains("KLDGP", details);
            Assert.Contains("7.00%", details);
            Assert.Contains("₹1,00,000.00", details);
            Assert.Contains("10-01-2027", details);

            StandInDevice.StartedActivities.Clear();
            var generated = screen.Tap("Download Advice");
            Assert.Contains("Receipt Generated Successfully", generated);
            Assert.DoesNotContain("Popup", generated);
            screen.Answer("Yes");
            var opened = StandInDevice.StartedActivities.Last();
            var pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Path.GetFileName(opened.Data.Path));
            try
            {
                using var document = PdfDocument.Open(pdf);
                var text = string.Join(" ", document.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
                Assert.Contains("FIXED DEPOSIT ADVICE", text);
                Assert.Contains("Account No.: " + Fd, text);
                Assert.Contains("Customer Address: 12 MG Road", text);
                Assert.Contains("Branch Code: 11", text);
                Assert.Contains(Math.Round(bank.Bank.Deposits.First(d => d.Number == Fd).MaturityValue).ToString("0"), text);
            }
            finally { File.Delete(pdf); }
        }

        [Fact]
        public void ClosingADepositCreditsTheAccountAndShowsItClosed()
        {
            var screen = DepositMenu();
            var balance = bank.Bank.Find(Savings).Account.Balance;
            screen.Tap("View \nFD/RD");
            screen.Tap(Fd);
            Assert.Contains("Are you sure you want to close the deposit account?", screen.Tap("Deposit Closure"));
            var done = screen.Answer("Yes");

            var deposit = bank.Bank.Deposits.First(d => d.Number == Fd);
            Assert.Equal("Closed", deposit.Status);
            Assert.True(deposit.PaidOut > 100000);
            Assert.Equal(0, bank.Bank.Find(Fd).Account.Balance);
            Assert.Equal(Math.Round(balance + deposit.PaidOut, 2), bank.Bank.Find(Savings).Account.Balance);
            Assert.Contains($"Deposit account {Fd} closed. Rs. {deposit.PaidOut:0.00} credited to account {Savings}", done);

            screen.Tap("OK");
            screen.Back();
            screen.Tap("View \nFD/RD");
            Assert.Contains("Closed", screen.Tap(Fd));
        }

        /// <summary>Fills the Open FD form: an FD of the amount from Asha's savings, 12 months 15 days, auto-renewed, with a nominee (born on dob, if given).</summary>
        static void FillFd(TextScreen screen, string amount, string dob = "1985-06-15")
        {
            screen.Pick("accountlist", Savings);
            screen.Pick("productscheme", "FIXED DEPOSIT-REINVESTMENT SCHEME");
            if (amount != null) screen.Type("EntryAmount", amount);
            screen.Pick("EntryMonths", "12");
            screen.Type("EntryDays", "15");
            screen.Toggle("renewcheckBox");
            screen.Type("name", "Kiran Rao");
            screen.Pick("PickerRelation", "HUSBAND");
            if (dob != null) screen.Pick("age", dob);
            screen.Pick("PickerCountry", "India");
            screen.Pick("PickerState", "MAHARASHTRA");
            screen.Pick("PickerCity", "PUNE");
            screen.Toggle("termscheck");
        }

        // An FD opened from the savings account is paid from it and listed with the deposits.
        [Fact]
        public void OpeningAnFdPaysItFromTheSavingsAndListsIt()
        {
            var screen = DepositMenu();
            screen.Tap("Open FD");
            FillFd(screen, "25000");
            Assert.Contains("Do You want to Create this FD ?", screen.Tap("Proceed"));
            var done = screen.Tap("Yes");

            var deposit = bank.Bank.Deposits.Last();
            Assert.Equal(("100001", "KLDGP", 25000.0, 12, 15, "Kiran Rao", "Y"), (deposit.CustNo, deposit.Scheme, deposit.Amount, deposit.Months, deposit.Days, deposit.Nominee, deposit.AutoRenewal));
            Assert.Contains("== Popup: SuccessPopup", done);
            Assert.Contains($"Deposit Account No. {deposit.Number}\nAmount Rs. 25000.00\nRate of Interest 6.75% p.a.", done);
            Assert.Equal(25000, bank.Bank.Find(deposit.Number).Account.Balance);
            Assert.Equal(77549.50 - 25000, bank.Bank.Find(Savings).Account.Balance);
            screen.Tap("OK");
            Assert.Contains("- " + deposit.Number, screen.Tap("View \nFD/RD"));
            screen.Back();
            screen.Back();
            screen.Tap("homepage");
            Assert.Contains("₹52,549.50 Cr.", screen.Tap("checkBalance"));
        }

        // The rules the deposit jobs rest on.

        [Fact]
        public void AnFdIsOpenedOnlyWithAnAmountWithinTheBalanceAndWhenConfirmed()
        {
            var screen = DepositMenu();
            var balance = bank.Bank.Find(Savings).Account.Balance;
            screen.Tap("Open FD");
            FillFd(screen, null, null);
            var missing = screen.Tap("Proceed");
            Assert.Contains("Enter Amount\nPlease enter amount", missing);
            Assert.Contains("Nominee Date of Birth\nPlease select nominee date of birth", missing);
            Assert.DoesNotContain("AcceptPopup", missing);

            screen.Tap("No nominee");
            screen.Type("EntryAmount", "100000");
            screen.Tap("Proceed");
            Assert.Contains("Insufficient balance", screen.Tap("Yes"));
            screen.Tap("OK");
            screen.Type("EntryAmount", "1.2.3");
            screen.Tap("Proceed");
            Assert.Contains("There is technical issue, please try again later", screen.Tap("Yes"));
            screen.Tap("OK");
            screen.Type("EntryAmount", "25000");
            screen.Tap("Proceed");
            Assert.Contains("== OpenFD", screen.Tap("No"));

            Assert.Equal(2, bank.Bank.Deposits.Count);
            Assert.Equal(balance, bank.Bank.Find(Savings).Account.Balance);
        }

        [Fact]
        public void ADepositIsClosedOnlyOnceAndOnlyWhenConfirmed()
        {
            var screen = DepositMenu();
            screen.Tap("View \nFD/RD");
            screen.Tap(Fd);
            screen.Tap("Deposit Closure");
            screen.Answer("No");
            Assert.Equal("Active", bank.Bank.Deposits.First(d => d.Number == Fd).Status);

            screen.Tap("Deposit Closure");
            screen.Answer("Yes");
            screen.Tap("OK");
            var balance = bank.Bank.Find(Savings).Account.Balance;
            screen.Back();
            screen.Tap("View \nFD/RD");
            screen.Tap(Fd);
            screen.Tap("Deposit Closure");
            Assert.Contains($"Deposit account {Fd} is already closed", screen.Answer("Yes"));
            Assert.Equal(balance, bank.Bank.Find(Savings).Account.Balance);
        }

        [Fact]
        public void OpenRdOffersPeriodsOfSixToHundredTwentyMonthsInStepsOfThree()
        {
            var screen = DepositMenu();
            var form = screen.Tap("Open RD");
            Assert.Contains("== OpenFD", form);
            Assert.Contains("RECURRING DEP FI SCHEME", form);
            var periods = form.Split('\n').First(l => l.StartsWith("[picker EntryMonths"));
            Assert.EndsWith("items: " + string.Join(" | ", Enumerable.Range(2, 39).Select(i => i * 3)), periods);
        }
    }
}
