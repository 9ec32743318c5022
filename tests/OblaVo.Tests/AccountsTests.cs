using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using BankServer;
using UglyToad.PdfPig;
using Xamarin.Essentials;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class AccountsTests
    {
        const string Savings = "001100100000101", Current = "001100200000102", Loan = "001100600000103", Deposit = "001100700000104";
        readonly BankFixture bank;
        public AccountsTests(BankFixture bank) => this.bank = bank.Reset();

        Customer Asha => bank.Bank.ByCustNo("100001");

        /// <summary>Logs Asha in and closes the advertisement on the dashboard.</summary>
        TextScreen Dashboard(string custNo = "100001")
        {
            var screen = AppHarness.Login(bank, custNo);
            screen.Back();
            return screen;
        }

        /// <summary>The app's rupee format (hi-IN currency).</summary>
        static string Rupees(double amount) => string.Format(new CultureInfo("hi-IN"), "{0:c}", (decimal)amount);

        /// <summary>The text of the PDF the app last had the phone open (its viewer intent's content:// file, on the device).</summary>
        static string OpenedPdfText()
        {
            Intent intent;
            lock (StandInDevice.StartedActivities) intent = StandInDevice.StartedActivities.LastOrDefault(i => i.Action == Intent.ActionView && i.Data.Path.EndsWith(".pdf"));
            Assert.NotNull(intent);
            using (var pdf = PdfDocument.Open(intent.Data.Path.Substring("/root".Length)))
                return string.Join(" ", pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
        }

        // The balance card shows the ledger's total as it is when the user asks.
        [Fact]
        public void CheckBalanceOnTheDashboardCardShowsTheLedgerTotal()
        {
            var screen = Dashboard();
            Asha.Primary.Post("D", 549.50, "Card purchase");

            var shown = screen.Tap("checkBalance");

            Assert.Equal(77000.00, Asha.Primary.Balance);
            Assert.Contains("₹77,000.00 Cr.", shown);
        }

        // View Details shows the bank's record of the account; Share Details hands it to the phone's share sheet.
        [Fact]
        public void ViewDetailsShowsTheAccountRecordAndSharesIt()
        {
            var screen = Dashboard();
            Asha.Primary.Lien = 1500;

            var details = screen.Tap("View Details");
            screen.Tap("Share Details");

            Assert.Contains("== DetailedAccViewScreen", details);
            Assert.Contains("Savings Bank - General", details);
            Assert.Contains("02/01/2025", details);
            Assert.Contains("1500.00", details);
            Assert.Contains("76049.50", details);
            Assert.Contains("₹77,549.50", details);
            lock (Launcher.Opened)
                Assert.Contains($"Customer Name : Asha Rao\nAccount Number : {Savings}\nIFSC Code: UBIN0CG0011", Launcher.Opened.Last());
        }

        // The profile's refresh buttons bring the address and the accounts the bank has now.
        [Fact]
        public void RefreshBringsTheAddressAndTheAccountsTheBankHasNow()
        {
            var screen = Dashboard();
            Asha.Address = "7 FC Road, Shivajinagar, Pune, Maharashtra 411005";
            Asha.PinCode = "411005";
            Asha.Accounts.Add(new BankAccount { Number = "001100100000105", Type = "SBA", BranchCode = 11, Ifsc = "OBLV0000011" });
            screen.Tap("profilepage");

            var address = screen.Tap("Refresh Address");
            screen.Back();
            screen.Tap("profilepage");
            screen.Tap("Refresh Accounts");
            var accounts = screen.Tap("Mini Statement");

            Assert.Contains("Profile address updated.", address);
            Assert.Contains("7 FC Road\nShivajinagar,\n,\nMaharashtra,\nPune- 411005\nIndia", address);
            Assert.Contains("== Popup: AccountListPopup", accounts);
            Assert.Contains("001100100000105", accounts);
        }

        // My Accounts lists the customer's accounts by kind on its three tabs.
        [Fact]
        public void AccountsSummaryListsEachKindOnItsTab()
        {
            var screen = Dashboard();
            screen.Tap("othersevices");

            var operative = screen.Tap("My Accounts");
            var loans = screen.Tap("Loan Accounts");
            var deposits = screen.Tap("Deposit Accounts");

            Assert.Equal(new[] { "SBA", "CAA", "LAA", "TDA" }, Asha.Accounts.Select(a => a.Type));
            Assert.Contains("tabs: [Operative Accounts*] [Loan Accounts] [Deposit Accounts]", operative);
            Assert.Contains("- " + Savings, operative);
            Assert.Contains("- " + Current, operative);
            Assert.DoesNotContain(Loan, operative);
            Assert.Contains("- " + Loan, loans);
            Assert.DoesNotContain(Deposit, loans);
            Assert.Contains("== TDAccountTab", deposits);
            Assert.Contains("- " + Deposit, deposits);
        }

        // The loan tab opens the loan's details as the bank's loan view computes them.
        [Fact]
        public void LoanTabOpensTheLoansDetails()
        {
            var screen = Dashboard();
            var loan = bank.Bank.Find(Loan).Account;
            loan.Post("C", 6199.28, "EMI repayment");
            screen.Tap("othersevices");
            screen.Tap("My Accounts");
            screen.Tap("Loan Accounts");

            var details = screen.Tap(Loan);

            Assert.Contains("Detailed Loan Account View", details);
            Assert.Contains($"{Rupees(500000 - 4 * 6199.28)}", details);
            Assert.Contains("₹5,00,000.00", details);
            Assert.Contains("₹6,199.28", details);
            Assert.Contains("8.50%", details);
            Assert.Contains("120 Months", details);
            Assert.Contains(loan.Loan.EmiDates().First(d => d > DateTime.Today).ToString("dd-MM-yyyy"), details);
        }

        // With several accounts, Mini Statement asks which; the chosen account's last transactions and balance show.
        [Fact]
        public void MiniStatementOfTheChosenAccount()
        {
            var screen = Dashboard();
            bank.Bank.Find(Current).Account.Post("D", 2500, "Cheque paid", "000201");

            var accounts = screen.Tap("Mini Statement");
            var statement = screen.Tap(Current);
            var balance = screen.Tap("Check Balance");

            Assert.Contains("== Popup: AccountListPopup", accounts);
            Assert.Contains("== MiniStatementScreen", statement);
            Assert.Contains("Cheque paid\n", statement);
            Assert.Contains("₹2,500.00", statement);
            Assert.Contains("Opening deposit", statement);
            Assert.Contains("₹7,500.00", balance);
        }

        // E-Passbook lists the bank's transactions of the range; with "download" ticked the app writes the PDF and opens it.
        [Fact]
        public void EPassbookListsTheRangeAndDownloadsItAsPdf()
        {
            var screen = Dashboard();
            screen.Tap("e-Passbook");
            screen.Tap(Savings);
            screen.Tap("Custom");
            screen.Pick("fromDate", "2025-01-01");
            screen.Pick("tillDate", "2025-01-10");

            var list = screen.Tap("Confirm");
            screen.Back();
            screen.Tap("Download as PDF");
            var ask = screen.Tap("Confirm");
            screen.Answer("Yes");

            Assert.Contains("== EPassbookScreen", list);
            Assert.Contains("Electricity bill", list);
            Assert.DoesNotContain("Salary January", list);
            Assert.Contains("Do You want to Open It ?", ask);
            var pdf = OpenedPdfText();
            Assert.Contains(Savings, pdf);
            Assert.Contains("Electricity bill ₹2,500.50 ₹46,299.50", pdf);   // amount, then the balance after it
            Assert.DoesNotContain("Salary", pdf);
        }

        // The statement of the chosen account and range goes by e-mail to the customer's address.
        [Fact]
        public void EmailStatementSendsTheRangeToTheCustomersMail()
        {
            var screen = Dashboard();
            screen.Tap("othersevices");
            screen.Tap("Email Statement");
            screen.Tap(Savings);
            screen.Tap("Custom");
            screen.Pick("fromDate", "2025-01-10");
            screen.Pick("tillDate", "2025-01-31");

            var sent = screen.Tap("finButton");   // the page's "Email Statement " button

            Assert.Contains("Send Successfully", sent);
            var mail = Assert.Single(bank.Bank.Mails);
            Assert.Equal("asha.rao@example.com", mail.To);
            Assert.Contains($"Statement of account {Savings} from 10-01-2025 to 31-01-2025", mail.Body);
            Assert.Contains("Salary January Cr 32000.00", mail.Body);
            Assert.DoesNotContain("Electricity", mail.Body);
        }

        // The TDS certificate of an account and quarter, from the interest and TDS the bank computes, as a PDF.
        [Fact]
        public void TdsCertificateOfTheQuarterIsAPdfOfTheBanksFigures()
        {
            var screen = Dashboard();
            screen.Tap("othersevices");
            screen.Tap("TDS Certificate");
            var year = DateTime.Now.Year - 1;   // last financial year, as the page lists it
            screen.Pick("account_pick", Deposit);
            screen.Pick("year_pick", $"{year} - {DateTime.Now:yy}");
            screen.Pick("quarter_pick", $"Q1 01-04-{year} to 30-06-{year}");

            screen.Tap("Submit");
            screen.Answer("Yes");
            var done = screen.Answer("Yes");

            Assert.DoesNotContain("== Popup", done);
            var interest = bank.Bank.Find(Deposit).Account.InterestBetween(new DateTime(year, 4, 1), new DateTime(year, 4, 30));
            Assert.Equal(575.34, interest);
            var pdf = OpenedPdfText();
            Assert.Contains($"PNEO01234B {Deposit} 575.34 57.53 10 30-04-{year}", pdf);
            Assert.Contains($"31-05-{year}", pdf);
            Assert.Contains($"30-06-{year}", pdf);
        }

        // The rules these jobs rest on.

        [Fact]
        public void MiniStatementOfTheOnlyAccountOpensDirectly()
        {
            var screen = Dashboard("100003");

            var statement = screen.Tap("Mini Statement");

            Assert.DoesNotContain("AccountListPopup", statement);
            Assert.Contains("003300100000301", statement);
            Assert.Contains("Mobile recharge", statement);
        }

        [Fact]
        public void EPassbookRefusesARangeWithoutTransactionsAndAFromDateAfterTheTillDate()
        {
            var screen = Dashboard();
            screen.Tap("e-Passbook");
            screen.Tap(Current);

            var empty = screen.Tap("Confirm");
            screen.Back();
            screen.Tap("Custom");
            screen.Pick("fromDate", "2025-02-01");
            screen.Pick("tillDate", "2025-01-01");
            var reversed = screen.Tap("Confirm");

            Assert.Contains("Data is Not Available for Given Date", empty);
            Assert.Contains("From date should not be greater than To date", reversed);
            Assert.DoesNotContain("EPassbookScreen", reversed);
        }

        [Fact]
        public void EmailStatementOfARangeWithoutTransactionsIsNotSent()
        {
            var screen = Dashboard();
            screen.Tap("othersevices");
            screen.Tap("Email Statement");
            screen.Tap(Current);

            var refused = screen.Tap("finButton");

            Assert.Contains("== Popup: ErrorPopup", refused);
            Assert.Contains("No transactions found for the selected period", refused);
            Assert.Empty(bank.Bank.Mails);
        }

        [Fact]
        public void TdsCertificateNeedsAnAccountAndAQuarterWithInterest()
        {
            var screen = Dashboard();
            screen.Tap("othersevices");
            screen.Tap("TDS Certificate");

            var empty = screen.Tap("Submit");
            screen.Pick("account_pick", Loan);   // a loan earns the customer no interest
            var year = DateTime.Now.Month < 4 ? DateTime.Now.Year - 2 : DateTime.Now.Year - 1;   // the last financial year, April to March
            screen.Pick("year_pick", $"{year} - {(year + 1) % 100:00}");
            screen.Pick("quarter_pick", $"Q4 01-01-{year + 1} to 31-03-{year + 1}");
            screen.Tap("Submit");
            var future = screen.Answer("Yes");

            Assert.Contains("Please Select Account Number", empty);
            Assert.Contains("No interest or TDS for the account in the selected quarter", future);
        }
    }
}
