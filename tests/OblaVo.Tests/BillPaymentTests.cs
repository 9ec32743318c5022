using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class BillPaymentTests
    {
        readonly BankFixture bank;
        public BillPaymentTests(BankFixture bank) => this.bank = bank.Reset();

        /// <summary>Asha logs in, closes the advertisement and opens Bill Payment from the dashboard.</summary>
        TextScreen BillPayments()
        {
            var screen = AppHarness.Login(bank);
            screen.Back();
            Assert.Contains("== BillPaymentScreen", screen.Tap("Bill Payment"));
            return screen;
        }

        /// <summary>From the BBPS home: a category's tile, then the biller searched by name on BillerNameScreen.</summary>
        static string ChooseBiller(TextScreen screen, string category, string search, string biller)
        {
            Assert.Contains("== BbpsDetailsScreen", screen.Tap(category));
            Assert.Contains("== BillerNameScreen", screen.Type("BillerName", ""));
            Assert.Contains(biller, screen.Type("Search_Bene", search));
            return screen.Tap(biller);
        }

        [Fact]
        public void ComplaintsAreRegisteredForAPaymentAndAServiceAndTrackedByTheirId()
        {
            var screen = BillPayments();
            screen.Tap("compmang");
            screen.Toggle("Transaction Based");
            screen.Type("TransCmpabout", "OB250109000101");
            screen.Pick("TransTransrefID", "Amount deducted multiple times");
            screen.Type("Transeditor", "Debited twice on 9 Jan");
            var registered = screen.Tap("transbtn");
            var txnComplaint = Regex.Match(registered, @"Compalint ID :(\S+)").Groups[1].Value;
            Assert.Contains("Compalint Status :ASSIGNED", registered);
            screen.Tap("OK");

            screen.Toggle("Service Based");
            screen.Pick("SerCmpabout", "Biller");
            screen.Pick("billerCategory", "Electricity");
            screen.Pick("billerName", "MSEDCL Maharashtra");
            screen.Pick("SerTransbillerrefID", "Incorrect bill details displayed");
            screen.Type("serviceComplaint", "The bill shows an old meter reading");
            var serviceComplaint = Regex.Match(screen.Tap("servicebtn"), @"Compalint ID :(\S+)").Groups[1].Value;
            screen.Tap("OK");

            screen.Tap("trackComplaints");
            screen.Pick("complaintTrackType", "Transaction");
            screen.Type("complaintTrackId", txnComplaint);
            Assert.Contains("ASSIGNED", screen.Tap("trackbtn"));
            screen.Answer("OK");

            var complaints = bank.Bank.Bbps.Complaints;
            Assert.Equal(2, complaints.Count);
            var txn = complaints.Single(c => c.ComplaintId == txnComplaint);
            Assert.Equal(("Transaction", "OB250109000101", "Amount deducted multiple times"), (txn.Type, txn.TransactionRefId, txn.Disposition));
            var service = complaints.Single(c => c.ComplaintId == serviceComplaint);
            Assert.Equal(("Service", "BILLER", "The bill shows an old meter reading"), (service.Type, service.ParticipationType, service.Description));
        }

        [Fact]
        public void MobileRechargeIsReachedFromViewAllAndItsProceedDoesNothing()
        {
            var screen = BillPayments();
            Assert.Contains("== SelectOperator", screen.Tap("View All"));
            var recharge = screen.Tap("Airtel");
            Assert.Contains("== MobileRecharge", recharge);
            Assert.Contains("[tap Airtel]", recharge);
            screen.Type("MobNo", "9876543210");
            screen.Type("RechargeAmt", "299");
            Assert.Contains("== MobileRecharge", screen.Tap("Proceed"));
            Assert.Single(bank.Bank.Bbps.Payments);
            Assert.Equal(5, bank.Bank.ByCustNo("100001").Primary.Ledger.Count);
        }

        // Rules and error paths.

        [Fact]
        public void AConsumerNumberTheBillerDoesNotKnowGetsTheBanksNoBillError()
        {
            var screen = BillPayments();
            ChooseBiller(screen, "Electricity", "MSE", "MSEDCL Maharashtra");
            screen.Type("Text1", "170000000000");
            var answer = screen.Tap("Fetch Bill");
            Assert.Contains("== Popup: ErrorPopup", answer);
            Assert.Contains("No bill is due with MSEDCL Maharashtra for Consumer Number 170000000000", answer);
            Assert.Empty(bank.Bank.Bbps.Fetches);
        }

        [Fact]
        public void AShortConsumerNumberIsRefusedByThePageBeforeAnyFetch()
        {
            var screen = BillPayments();
            ChooseBiller(screen, "Electricity", "MSE", "MSEDCL Maharashtra");
            screen.Type("Text1", "1700123");
            var answer = screen.Tap("Fetch Bill");
            Assert.Contains("Please check your value", answer);
            Assert.Contains("== BbpsDetailsScreen", answer);
            Assert.Empty(bank.Bank.Bbps.Fetches);
        }

        [Fact]
        public void AComplaintAboutATransactionTheCustomerNeverMadeIsRefused()
        {
            var screen = BillPayments();
            screen.Tap("compmang");
            screen.Toggle("Transaction Based");
            screen.Type("TransCmpabout", "OB999999999999");
            screen.Pick("TransTransrefID", "Double payment updated");
            screen.Type("Transeditor", "Not mine");
            Assert.Contains("Invalid transaction reference id OB999999999999", screen.Tap("transbtn"));
            screen.Answer("OK");
            Assert.Empty(bank.Bank.Bbps.Complaints);
        }

        [Fact]
        public void TrackingAnUnknownComplaintIdSaysSo()
        {
            var screen = BillPayments();
            screen.Tap("trackComplaints");
            screen.Pick("complaintTrackType", "Service");
            screen.Type("complaintTrackId", "OBC000000000");
            Assert.Contains("No service complaint OBC000000000", screen.Tap("trackbtn"));
            screen.Answer("OK");
        }
    }
}
