using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class TransferTests
    {
        const string AshaSavings = "001100100000101", AshaCurrent = "001100200000102", Meera = "003300100000301", Farhan = "005500100000501";
        const string Nisha = "006600100000601", NishaRd = "006600700000602", AshaLoan = "001100600000103";
        const string ToMeera = "Meera Iyer   (003300100000301)";
        readonly BankFixture bank;
        public TransferTests(BankFixture bank) => this.bank = bank.Reset();

        double Balance(string account) => bank.Bank.Find(account).Account.Balance;

        /// <summary>Logs the customer in and closes the advertisement: the dashboard.</summary>
        TextScreen Dashboard(string custNo = "100001")
        {
            var screen = AppHarness.Login(bank, custNo);
            screen.Back();
            return screen;
        }

        /// <summary>The dashboard's "Transfer Money".</summary>
        TextScreen TransferPage(string custNo = "100001")
        {
            var screen = Dashboard(custNo);
            Assert.Contains("== TransferPage", screen.Tap("Transfer Money"));
            return screen;
        }

        /// <summary>The dashboard's "NEFT / RTGS" (under "View more services").</summary>
        TextScreen NeftRtgs(string custNo = "100001")
        {
            var screen = Dashboard(custNo);
            screen.Tap("View more services");
            Assert.Contains("== NEFTRTGSOptionScreen", screen.Tap("NEFT / RTGS"));
            return screen;
        }

        /// <summary>The common tail: review → "Confirm &amp; Pay" → TPIN → Proceed.</summary>
        static string ConfirmWithTpin(TextScreen screen, string tpin)
        {
            Assert.Contains("== SetPrimaryAccPopup", screen.Tap("Confirm & Pay"));
            screen.Type("Enter TPIN", tpin);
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

        /// <summary>IMPS Transfer from Asha's savings to a typed account and IFSC (the bank and the holder are looked up).</summary>
        static string ImpsTo(TextScreen screen, string account, string ifsc, string amount)
        {
            screen.Tap("IMPS\n Transfer");
            screen.Tap(AshaSavings);
            Assert.Contains("Quick fund transfer of upto Rs. 50000/-", screen.Render());
            screen.Tap("OK");
            screen.Type("BeneAccNo", account);
            screen.Type("BeneIFSC", ifsc);
            return screen.Type("ammount", amount);
        }

        [Fact]
        public void TheTransferPageListsTheChosenAccountsRecentTransfers()
        {
            var screen = TransferPage();
            var hub = screen.Render();
            var seeded = bank.Bank.Transfers.Single();
            Assert.Equal((AshaSavings, "Ravi Kumar", 750.0), (seeded.From, seeded.Name, seeded.Amount));
            Assert.Contains("To Ravi Kumar (IMPS)", hub);
            Assert.Contains("20-01-2025", hub);
            Assert.Contains("₹750.00", hub);

            Assert.DoesNotContain("Ravi Kumar", screen.Pick("accountlist", AshaCurrent));
            Assert.Contains("To Ravi Kumar (IMPS)", screen.Pick("accountlist", AshaSavings));
        }

        [Fact]
        public void OwnAccountTransferMovesMoneyBetweenTheCustomersAccounts()
        {
            var screen = TransferPage();
            double current = Balance(AshaCurrent), savings = Balance(AshaSavings);
            screen.Tap("Own Account\n Transfer");
            var form = screen.Tap(AshaCurrent);
            Assert.Contains("== OwnAccountFundTransferScreen", form);
            Assert.DoesNotContain("(TDA)", form);
            screen.Pick("accountlist", AshaSavings + "   (SBA)");
            screen.Type("Amount", "2000");
            screen.Type("Remarks", "Savings");
            Assert.Contains("== ReviewTransferOwnAccount", screen.Tap("Proceed"));
            Assert.Contains("Transferred Successfully!", ConfirmWithTpin(screen, "5678"));

            var transfer = bank.Bank.Transfers.Last();
            Assert.Equal(("INTRA", AshaCurrent, AshaSavings, "Asha Rao"), (transfer.Mode, transfer.From, transfer.To, transfer.Name));
            Assert.Equal(current - 2000, Balance(AshaCurrent));
            Assert.Equal(savings + 2000, Balance(AshaSavings));
            var receipt = screen.Tap("View Receipt");
            Assert.Contains(transfer.Rrn, receipt);
            Assert.Contains("== DashboardScreen", screen.Tap("Back To Home"));
        }

        [Fact]
        public void WithinBankTransferToAPayeeMovesTheMoneyAndGivesAReceipt()
        {
            var screen = TransferPage();
            double asha = Balance(AshaSavings), meera = Balance(Meera);

            var review = WithinBankToPayee(screen, AshaSavings, ToMeera, "1500");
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

            // The transfer is next among the account's recent transfers.
            Assert.Contains("To Meera Iyer (Within bank)", screen.Tap("Transfer Money"));
        }

        [Fact]
        public void ImpsToAnotherBankLooksUpTheBankAndTheHolderThenDebitsTheAccount()
        {
            var screen = TransferPage();
            double asha = Balance(AshaSavings);
            var looked = ImpsTo(screen, "50100123456789", "HDFC0001234", "2500");
            Assert.Contains("[entry bnkname: HDFC Bank]", looked);
            Assert.Contains("[entry BeneName: Vikram Shah]", looked);
            screen.Type("remark", "Books");
            Assert.Contains("== ReviewTransferInter", screen.Tap("Proceed"));
            Assert.Contains("Transferred Successfully!", ConfirmWithTpin(screen, "5678"));

            var transfer = bank.Bank.Transfers.Last();
            Assert.Equal(("INTER", "50100123456789", "HDFC0001234", "Vikram Shah"), (transfer.Mode, transfer.To, transfer.Ifsc, transfer.Name));
            Assert.Equal(asha - 2500, Balance(AshaSavings));
            Assert.Contains(transfer.Rrn, screen.Tap("View Receipt"));
        }

        [Fact]
        public void NeftToARegisteredPayeeDebitsTheAccountAndShowsTheUtr()
        {
            var screen = NeftRtgs();
            double asha = Balance(AshaSavings);
            screen.Tap("NEFT");
            screen.Tap(AshaSavings);
            screen.Pick("stack", "Lakshmi Nair   (30987654321)");
            screen.Type("amt", "3000");
            screen.Type("remark", "Fees");
            var review = screen.Tap("Proceed");
            Assert.Contains("== ReviewTransferNEFT", review);
            Assert.Contains("Review Transfer\nSBA\n" + AshaSavings, review);
            Assert.Contains("Transferred Successfully!", ConfirmWithTpin(screen, "5678"));

            var transfer = bank.Bank.Transfers.Last();
            Assert.Equal(("NEFT", "30987654321", "SBIN0005678", 3000.0), (transfer.Mode, transfer.To, transfer.Ifsc, transfer.Amount));
            Assert.Equal(asha - 3000, Balance(AshaSavings));
            var receipt = screen.Tap("View Receipt");
            Assert.Contains("UTR Number", receipt);
            Assert.Contains(transfer.Rrn, receipt);
        }

        [Fact]
        public void RtgsOfTwoLakhOrMoreToARegisteredPayee()
        {
            var screen = NeftRtgs("100005");
            double farhan = Balance(Farhan);
            Assert.Contains("== RTGSFundTransferScreen", screen.Tap("RTGS"));
            screen.Pick("stack", "Arjun Mehta   (099901500123)");
            screen.Type("amt", "2.5.0");
            screen.Type("remark", "Machinery");
            Assert.Contains("Please enter valid amount", screen.Tap("Proceed"));
            screen.Type("amt", "150000");
            Assert.Contains("Minimum amount should be  2,00,000", screen.Tap("Proceed"));
            screen.Type("amt", "250000");
            var review = screen.Tap("Proceed");
            Assert.Contains("== ReviewTransferRTGS", review);
            Assert.Contains("Review Transfer\nCAA\n" + Farhan, review);
            Assert.Contains("Transferred Successfully!", ConfirmWithTpin(screen, "5678"));

            var transfer = bank.Bank.Transfers.Last();
            Assert.Equal(("RTGS", "099901500123", 250000.0), (transfer.Mode, transfer.To, transfer.Amount));
            Assert.Equal(farhan - 250000, Balance(Farhan));
            Assert.Contains(transfer.Rrn, screen.Tap("View Receipt"));
        }

        [Fact]
        public void TheNeftRtgsStatusListsTheAccountsTransfersWithUtrAndStatus()
        {
            var asha = bank.Bank.ByCustNo("100001");
            BankServer.Transfer neft;
            lock (bank.Bank) neft = bank.Bank.Transfer(asha, "NEFT", AshaSavings, "30987654321", 3000, asha.TpinHash, "SBIN0005678").Transfer;
            var screen = NeftRtgs();

            Assert.Contains("== Popup: NeftrtgsPopup", screen.Tap("NEFT/RTGS Status"));
            screen.Pick("accountlist", AshaSavings);
            screen.Tap("Confirm");
            var status = screen.Back();
            Assert.Contains("== NeftRtgsStatusScreen", status);
            Assert.Contains(neft.Rrn, status);
            Assert.Contains("30987654321", status);
            Assert.Contains("COMPLETED", status);
        }

        /// <summary>Nisha's recurring deposit from "Open FD / RD" → "View FD/RD", then its "Pay RD": the instalment page.</summary>
        TextScreen PayRd()
        {
            var screen = Dashboard("100006");
            screen.Tap("othersevices");
            screen.Tap("Open FD / RD");
            screen.Tap("View \nFD/RD");
            Assert.Contains("RDGFI", screen.Tap(NishaRd));
            var page = screen.Tap("Pay RD");
            Assert.Contains("== loanRepaymenttransfer", page);
            Assert.Contains("[entry frame: 4000]", page);
            return screen;
        }

        [Fact]
        public void AnInstalmentIsPaidFromAnOwnAccountIntoTheRecurringDeposit()
        {
            var screen = PayRd();
            double nisha = Balance(Nisha), rd = Balance(NishaRd);
            screen.Pick("fromAccount", Nisha);
            screen.Type("Amount", "2000");
            screen.Type("Remarks", "RD April");
            var review = screen.Tap("Proceed");
            Assert.Contains("== ReviewTransferLoanRepay", review);
            Assert.Contains("₹2,000.00", review);
            Assert.Contains("Transferred Successfully!", ConfirmWithTpin(screen, "5678"));

            var transfer = bank.Bank.Transfers.Last();
            Assert.Equal(("INTRA", Nisha, NishaRd, 2000.0), (transfer.Mode, transfer.From, transfer.To, transfer.Amount));
            Assert.Equal(nisha - 2000, Balance(Nisha));
            Assert.Equal(rd + 2000, Balance(NishaRd));
            Assert.Contains(transfer.Rrn, screen.Tap("View Receipt"));
            Assert.Contains("== DashboardScreen", screen.Tap("Back To Home"));
            screen.Tap("othersevices");
            screen.Tap("Open FD / RD");
            screen.Tap("View \nFD/RD");
            Assert.Contains("₹6,000.00", screen.Tap(NishaRd));
        }

        /// <summary>Asha's loan view, from the dashboard's My Accounts → Loan Accounts.</summary>
        static string LoanView(TextScreen screen)
        {
            screen.Tap("othersevices");
            screen.Tap("My Accounts");
            screen.Tap("Loan Accounts");
            return screen.Tap(AshaLoan);
        }

        /// <summary>The loan view, showing the outstanding, then its "Pay": the repayment page with the EMI.</summary>
        static TextScreen PayLoan(TextScreen screen, string outstanding = "₹4,81,402.16")
        {
            Assert.Contains("Outstanding Balance :\n" + outstanding, LoanView(screen));
            var page = screen.Tap("Pay");
            Assert.Contains("== loanRepaymenttransfer", page);
            Assert.Contains("[entry frame: 6199.28]", page);
            return screen;
        }

        /// <summary>On the repayment page: from Asha's savings, the amount and remarks, Proceed: the review.</summary>
        static string Repay(TextScreen screen, string amount)
        {
            screen.Pick("fromAccount", AshaSavings);
            screen.Type("Repay Amount", amount);
            screen.Type("Remarks", "Home loan");
            return screen.Tap("Proceed");
        }

        [Fact]
        public void AnEmiAndThenAnotherAmountAreRepaidFromSavingsIntoTheLoan()
        {
            var screen = PayLoan(Dashboard());
            double asha = Balance(AshaSavings), loan = Balance(AshaLoan);
            var review = Repay(screen, "6199.28");
            Assert.Contains("== ReviewTransferLoanRepay", review);
            Assert.Contains("₹6,199.28", review);
            Assert.Contains("Transferred Successfully!", ConfirmWithTpin(screen, "5678"));
            Assert.Contains(bank.Bank.Transfers.Last().Rrn, screen.Tap("View Receipt"));
            screen.Tap("Back To Home");

            Repay(PayLoan(screen, "₹4,75,202.88"), "2500");
            Assert.Contains("Transferred Successfully!", ConfirmWithTpin(screen, "5678"));
            var transfer = bank.Bank.Transfers.Last();
            Assert.Contains(transfer.Rrn, screen.Tap("View Receipt"));
            Assert.Equal(("INTRA", AshaSavings, AshaLoan, 2500.0), (transfer.Mode, transfer.From, transfer.To, transfer.Amount));
            Assert.Equal(asha - 8699.28, Balance(AshaSavings), 2);
            Assert.Equal(loan + 8699.28, Balance(AshaLoan), 2);
            screen.Tap("Back To Home");
            Assert.Contains("Outstanding Balance :\n₹4,72,702.88", LoanView(screen));
        }

        [Fact]
        public void TheTransferLimitIsShownAndChanged()
        {
            var screen = Dashboard();
            screen.Tap("View more payments");
            var limits = screen.Tap("Set Transfer Limit");
            Assert.Contains("== FundTransferLimit", limits);
            Assert.Contains("500000.00", limits);
            Assert.Contains("1000000.00", limits);
            screen.Type("newLimit", "1000");
            screen.Type("confirmNewLimit", "1000");
            Assert.Contains("Transfer limit updated successfully", screen.Tap("Proceed"));
            Assert.Equal(1000, bank.Bank.LimitsOf(bank.Bank.ByCustNo("100001")).Single().Current);
        }

        // Rules and errors the transfers rest on.

        [Fact]
        public void AWrongTpinIsRefusedAndMovesNothing()
        {
            var screen = TransferPage();
            double asha = Balance(AshaSavings);
            WithinBankToPayee(screen, AshaSavings, ToMeera, "1500");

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
            WithinBankToPayee(screen, AshaCurrent, ToMeera, "20000");

            Assert.Contains("Insufficient balance", ConfirmWithTpin(screen, "5678"));
            Assert.Equal(10000, Balance(AshaCurrent));
        }

        [Fact]
        public void AnAmountOverTheDailyLimitIsRefused()
        {
            bank.Bank.LimitsOf(bank.Bank.ByCustNo("100001")).Single().Current = 1000;
            var screen = TransferPage();
            double asha = Balance(AshaSavings);
            WithinBankToPayee(screen, AshaSavings, ToMeera, "1500");

            Assert.Contains("Amount exceeds your daily Mobile Banking Fund Transfer limit. Remaining limit: 1000.00", ConfirmWithTpin(screen, "5678"));
            Assert.Equal(asha, Balance(AshaSavings));
        }

        [Fact]
        public void ImpsWithoutAPayeeStopsAtFiftyThousandAndAtAnUnknownAccount()
        {
            var screen = TransferPage();
            ImpsTo(screen, "50100123456789", "HDFC0001234", "60000");
            screen.Type("remark", "Car");
            // The VM sets "Please register the beneficary to tansfer more than 50,000." on the amount field, whose IsError
            // binding the page's OnAppearing dropped (it sets ammount.IsError itself): the page stays, nothing shown.
            Assert.Contains("== ImpsAccountTransfer", screen.Tap("Proceed"));

            screen.Type("BeneAccNo", "11112222333");
            Assert.Contains("Beneficiary account not found", screen.Type("BeneIFSC", "HDFC0001234"));
            Assert.Single(bank.Bank.Transfers);
        }

        [Fact]
        public void AnInstalmentNeedsTheAccountToPayFromAndAValidAmount()
        {
            var screen = PayRd();
            screen.Type("Remarks", "RD April");
            Assert.Contains("Please select an Account", screen.Tap("Proceed"));
            screen.Pick("fromAccount", Nisha);
            screen.Type("Amount", "0");
            var refused = screen.Tap("Proceed");
            Assert.Contains("Please enter valid amount", refused);
            Assert.Contains("== loanRepaymenttransfer", refused);
            Assert.Single(bank.Bank.Transfers);
        }

        [Fact]
        public void ALoanRepaymentAboveTheOutstandingOrWithAWrongTpinIsRefused()
        {
            var screen = PayLoan(Dashboard());
            double loan = Balance(AshaLoan);
            var refused = Repay(screen, "500000");
            Assert.Contains("Repayment amount cannot be more than outstanding amount.", refused);
            Assert.Contains("== loanRepaymenttransfer", refused);

            screen.Type("Repay Amount", "6199.28");
            screen.Tap("Proceed");
            Assert.Contains("Invalid TPIN", ConfirmWithTpin(screen, "1111"));
            Assert.Equal(loan, Balance(AshaLoan));
            Assert.Single(bank.Bank.Transfers);
        }

        [Fact]
        public void OwnAccountTransferNeedsASecondAccount()
        {
            var screen = TransferPage("100003");
            Assert.Contains("No linked accounts found", screen.Tap("Own Account\n Transfer"));
        }
    }
}
