using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class TransferTests
    {
        const string AshaSavings = "001100100000101", AshaCurrent = "001100200000102", Meera = "003300100000301";
        readonly BankFixture bank;
        public TransferTests(BankFixture bank) => this.bank = bank.Reset();

        double Balance(string account) => bank.Bank.Find(account).Account.Balance;

        /// <summary>Logs the customer in, closes the advertisement and opens "Transfer Money".</summary>
        TextScreen TransferPage(string custNo = "100001")
        {
            var screen = AppHarness.Login(bank, custNo);
            screen.Back();
            Assert.Contains("== TransferPage", screen.Tap("Transfer Money"));
            return screen;
        }

        /// <summary>The common tail: review → "Confirm &amp; Pay" → TPIN → Proceed.</summary>
        static string ConfirmWithTpin(TextScreen screen, string tpin)
        {
            Assert.Contains("== SetPrimaryAccPopup", screen.Tap("Confirm & Pay"));
            screen.Type("frame", tpin);
            return screen.Tap("Proceed");
        }

        /// <summary>Within Bank Transfer from an account to a registered payee, up to the review page.</summary>
        static string WithinBankToPayee(TextScreen screen, string from, string payee, string amount)
        {
            screen.Tap("Within Bank\n Transfer");
            screen.Tap(from);
            screen.Pick("stack", payee);
            screen.Type("amt", amount);
            screen.Type("reamrk", "Rent share");
            return screen.Tap("Proceed");
        }

        [Fact]
        public void WithinBankTransferToAPayeeMovesTheMoneyAndGivesAReceipt()
        {
            var screen = TransferPage();
            double asha = Balance(AshaSavings), meera = Balance(Meera);

            var review = WithinBankToPayee(screen, AshaSavings, "Meera Iyer   (003300100000301)", "1500");
            Assert.Contains("== ReviewFransfer", review);
            Assert.Contains("₹1,500.00", review);
            Assert.Contains("Transferred Successfully!", ConfirmWithTpin(screen, "5678"));

            var transfer = bank.Bank.Transfers.Last();
            Assert.Equal(("INTRA", AshaSavings, Meera, 1500.0), (transfer.Mode, transfer.From, transfer.To, transfer.Amount));
            Assert.Equal(asha - 1500, Balance(AshaSavings));
            Assert.Equal(meera + 1500, Balance(Meera));
            var receipt = screen.Tap("View Receipt");
            Assert.Contains("== Popup: MoneyTransferReceipt", receipt);
            Assert.Contains(transfer.Rrn, receipt);
            Assert.Contains("Meera Iyer", receipt);
            int shared = Launcher.Opened.Count;
            screen.Tap("Share Receipt");
            Assert.Contains(Launcher.Opened.Skip(shared), o => o.StartsWith("share file: Save:"));
            Assert.Contains("== DashboardScreen", screen.Tap("Back To Home"));

            // The transfer is next in the account's recent transfers and its mini statement.
            var hub = screen.Tap("Transfer Money");
            Assert.Contains("To Meera Iyer (Within bank)", hub);
        }

        [Fact]
        public void AWrongTpinIsRefusedAndMovesNothing()
        {
            var screen = TransferPage();
            double asha = Balance(AshaSavings);
            WithinBankToPayee(screen, AshaSavings, "Meera Iyer   (003300100000301)", "1500");

            var refused = ConfirmWithTpin(screen, "1111");
            Assert.Contains("== Popup: ErrorPopup", refused);
            Assert.Contains("Invalid TPIN", refused);
            Assert.Equal(asha, Balance(AshaSavings));
            Assert.Single(bank.Bank.Transfers);

            screen.Tap("OK");
            Assert.Contains("Please enter TPIN", screen.Tap("Proceed"));
        }

        [Fact]
        public void AnAmountOverTheBalanceIsRefused()
        {
            var screen = TransferPage();
            WithinBankToPayee(screen, AshaCurrent, "Meera Iyer   (003300100000301)", "20000");

            var refused = ConfirmWithTpin(screen, "5678");
            Assert.Contains("Insufficient balance", refused);
            Assert.Equal(10000, Balance(AshaCurrent));
        }
    }
}
