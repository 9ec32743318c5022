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

        /// <summary>On My Beneficiaries, Pay on a saved (offline) biller, confirmed: BBPSOfilnePaymentScreen filled in and paid.</summary>
        static string PaySaved(TextScreen screen, string biller, string amount, string tpin = "5678")
        {
            Assert.Contains("== Alert: Confirmation Screen", screen.Tap(biller + " > Pay"));
            Assert.Contains("== BBPSOfilnePaymentScreen", screen.Answer("Yes"));
            screen.Type("Amount", amount);
            screen.Pick("accountlist", "001100100000101");
            screen.Type("validateTpin", tpin);
            return screen.Tap("payment");
        }

        [Fact]
        public void ABillIsFetchedAndPaidFromAnAccount()
        {
            var screen = BillPayments();
            ChooseBiller(screen, "Electricity", "MSE", "MSEDCL Maharashtra");
            screen.Type("Text1", "170012345678");
            var bill = screen.Tap("Fetch Bill");
            Assert.Contains("== BillResponce", bill);
            Assert.Contains("Asha Rao", bill);
            Assert.Contains("MS2501170012", bill);
            Assert.Contains("[entry Amount: 1245.50]", screen.Tap("Proceed to Pay"));
            screen.Pick("accountlist", "001100100000101");
            screen.Type("validateTpin", "5678");
            Assert.Contains("Bill Amount: INR 1245.50", screen.Tap("Pay"));
            var receipt = screen.Answer("Yes");

            Assert.Contains("== Popup: BBPSPaymentSuccessPopup", receipt);
            Assert.Contains("Payment SUCCESS", receipt);
            Assert.Contains("Bill number: MS2501170012", receipt);
            Assert.Contains("Total paid: 1245.50", receipt);
            var payment = bank.Bank.Bbps.Payments.Last();
            Assert.Contains("Transaction ref: " + payment.TransactionRefId, receipt);
            Assert.Equal(("MSED00000MAH01", "170012345678", 1245.50), (payment.BillerId, payment.Params, payment.Amount));
            Assert.Equal(payment.TransactionRefId, bank.Bank.Bbps.Biller("MSED00000MAH01").Bills[0].PaidBy);
            var debit = bank.Bank.ByCustNo("100001").Primary.Ledger.Last();
            Assert.Equal(("D", 1245.50, payment.Rrn), (debit.Type, debit.Amount, debit.InstrumentNo));
            Assert.Equal(1245.50, bank.Bank.Find("009900100000001").Account.Balance);
        }

        [Fact]
        public void AnOfflineBillerIsPaidWithoutAFetchThroughTheBbpsAccounts()
        {
            var screen = BillPayments();
            screen.Tap("My Beneficiaries");
            var receipt = PaySaved(screen, "Bharat Gas (BPCL)", "1105.50");

            Assert.Contains("== BBPSBillReceiptScreen", receipt);
            Assert.Contains("Bharat Gas (BPCL)", receipt);
            Assert.Contains("1105.50", receipt);
            Assert.Contains("SUCCESS", receipt);
            var payment = bank.Bank.Bbps.Payments.Last();
            Assert.Contains(payment.TransactionRefId, receipt);
            Assert.Equal(("BPCL00000NAT01", "4512367", 1105.50), (payment.BillerId, payment.Params, payment.Amount));
            Assert.Equal(payment.PaymentRefId, bank.Bank.Bbps.Postings.Single().PaymentRefId);
            Assert.Equal(1105.50, bank.Bank.ByCustNo("100001").Primary.Ledger.Last(e => e.Type == "D").Amount);
            Assert.Equal(0, bank.Bank.Find("009900100000001").Account.Balance);
            Assert.Equal(1105.50, bank.Bank.Find("009900200000002").Account.Balance);
        }

        [Fact]
        public void SavedBillersAreListedPaidFromSavedFromTheReceiptAndDeleted()
        {
            var screen = BillPayments();
            var saved = screen.Tap("My Beneficiaries");
            Assert.Contains("Pune Municipal Corporation - Water", saved);
            Assert.Contains("Bharat Gas (BPCL)", saved);
            screen.Tap("Bharat Gas (BPCL) > Delete Payee");
            Assert.Contains("Payee Deleted Successfully", screen.Answer("Ok"));
            screen.Answer("OK");

            var receipt = PaySaved(screen, "Pune Municipal Corporation - Water", "1800");
            Assert.Contains("PMC2425W0456", receipt);
            Assert.Contains("is saved to your billers", screen.Tap("Save Beneficiary"));
            screen.Tap("OK");
            screen.Tap("Back To Home");
            var list = screen.Tap("Bill Payment");
            Assert.Contains("Pune Municipal Corporation - Water", list);
            Assert.DoesNotContain("Bharat Gas (BPCL)", list);

            var water = bank.Bank.Bbps.Saved.Single();
            Assert.Equal("Pune Municipal Corporation - Water", water.Name);
            Assert.Contains("'Type':'Direct'", water.Json);
            Assert.Contains("'CustomerParameters':'PUN0045678'", water.Json);
            Assert.NotNull(bank.Bank.Bbps.Biller("PMCW00000PUN01").Bills[0].PaidBy);
        }

        /// <summary>Pays 1800 to the saved water biller, then opens Bill Payment's Search tab: the payment's reference.</summary>
        static string PayWaterAndSearch(TextScreen screen)
        {
            screen.Tap("My Beneficiaries");
            var reference = Regex.Match(PaySaved(screen, "Pune Municipal Corporation - Water", "1800"), @"\bOB\d{12}\b").Value;
            screen.Tap("Back To Home");
            screen.Tap("Bill Payment");
            screen.Tap("transactionSearch");
            return reference;
        }

        [Fact]
        public void APaymentIsFoundByItsTransactionIdAndInTheHistoryByDate()
        {
            var screen = BillPayments();
            var reference = PayWaterAndSearch(screen);
            screen.Pick("Transsearch", "By Transaction Id");
            screen.Type("Transid", reference);
            var found = screen.Tap("transIdbtn");
            Assert.Contains("== SearchTransactionDetailsScreen", found);
            Assert.Contains(reference, found);
            Assert.Contains("1800.00", found);
            Assert.Contains("SUCCESS", found);
            screen.Back();

            screen.Tap("History");
            screen.Toggle("By Date");
            screen.Pick("fromdate", "2025-01-01");
            var history = screen.Tap("Payhisbydtebtn");
            Assert.Contains("== BillPaymentHistoryScreen", history);
            Assert.Contains("Pune Municipal Corporation - Water", history);
            Assert.Contains("MSEDCL Maharashtra", history);
            Assert.Contains("2500.50", history);
            Assert.Equal(2, bank.Bank.Bbps.Payments.Count);
        }

        [Fact]
        public void PaymentsAreFoundByTheMobileNumberBetweenTwoDates()
        {
            var screen = BillPayments();
            var reference = PayWaterAndSearch(screen);
            screen.Pick("Transsearch", "By Mobile Number");
            screen.Type("Transmobilesearch", "9876543210");
            screen.Pick("Transfromdate", "2025-01-01");
            var found = screen.Tap("mobileSearchbtn");
            Assert.Contains("== SearchTransactionDetailsScreen", found);
            Assert.Contains("09/01/2025 11:20", found);
            Assert.Contains("OB250109000101", found);
            Assert.Contains("2500.50", found);
            Assert.Contains(reference, found);
            Assert.Contains("1800.00", found);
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
            screen.Pick("SerCmpabout", "Agent");
            screen.Pick("SerTransrefID", "Agent not willing to print receipt");
            screen.Type("serviceComplaint", "No receipt given");
            screen.Tap("servicebtn");
            Assert.DoesNotContain("Loading", screen.Tap("OK"));

            screen.Tap("trackComplaints");
            screen.Pick("complaintTrackType", "Transaction");
            screen.Type("complaintTrackId", txnComplaint);
            Assert.Contains("ASSIGNED", screen.Tap("trackbtn"));
            screen.Answer("OK");

            var complaints = bank.Bank.Bbps.Complaints;
            Assert.Equal(3, complaints.Count);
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
        public void AWrongTpinPaysNothing()
        {
            var screen = BillPayments();
            ChooseBiller(screen, "Electricity", "MSE", "MSEDCL Maharashtra");
            screen.Type("Text1", "170012345678");
            screen.Tap("Fetch Bill");
            screen.Tap("Proceed to Pay");
            screen.Pick("accountlist", "001100100000101");
            screen.Type("validateTpin", "1111");
            screen.Tap("Pay");
            var answer = screen.Answer("Yes");
            Assert.Contains("== Popup: ErrorPopup", answer);
            Assert.Contains("Invalid TPIN", answer);
            Assert.Single(bank.Bank.Bbps.Payments);
            Assert.Null(bank.Bank.Bbps.Biller("MSED00000MAH01").Bills[0].PaidBy);
            Assert.Equal(5, bank.Bank.ByCustNo("100001").Primary.Ledger.Count);
        }

        [Fact]
        public void AnOfflinePaymentBeyondTheBalanceIsRefused()
        {
            var screen = BillPayments();
            screen.Tap("My Beneficiaries");
            Assert.Contains("Insufficient balance", PaySaved(screen, "Pune Municipal Corporation - Water", "95000"));
            screen.Answer("OK");
            Assert.Empty(bank.Bank.Bbps.Postings);
            Assert.Null(bank.Bank.Bbps.Biller("PMCW00000PUN01").Bills[0].PaidBy);
            Assert.Equal(5, bank.Bank.ByCustNo("100001").Primary.Ledger.Count);
        }

        [Fact]
        public void AnOfflinePaymentWithoutATpinIsStoppedByThePage()
        {
            var screen = BillPayments();
            screen.Tap("My Beneficiaries");
            var answer = PaySaved(screen, "Pune Municipal Corporation - Water", "1800", tpin: "");
            Assert.Contains("== BBPSOfilnePaymentScreen", answer);
            Assert.Contains("Please Enter TPIN", answer);
            Assert.Empty(bank.Bank.Transfers.Where(t => t.To == "009900100000001"));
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
        public void AMobileSearchInARangeWithoutPaymentsGetsTheBanksMessage()
        {
            var screen = BillPayments();
            screen.Tap("transactionSearch");
            screen.Pick("Transsearch", "By Mobile Number");
            screen.Type("Transmobilesearch", "9876543210");
            screen.Pick("Transfromdate", "2025-02-01");
            screen.Pick("Transtilldate", "2025-02-28");
            Assert.Contains("No transaction found for 9876543210", screen.Tap("mobileSearchbtn"));
            screen.Answer("OK");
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
