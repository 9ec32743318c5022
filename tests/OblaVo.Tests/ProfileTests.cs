using System;
using System.Linq;
using Xamarin.Essentials;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class ProfileTests
    {
        readonly BankFixture bank;
        public ProfileTests(BankFixture bank) => this.bank = bank.Reset();

        static Xamarin.Forms.TextPlatform.TextScreen Dashboard(BankFixture bank, string custNo = "100001")
        {
            var screen = AppHarness.Login(bank, custNo);
            screen.Back(); // the banners after login
            return screen;
        }

        [Fact]
        public void UpdateEmailFromTheProfileTabIsKeptByTheBankAndShownAtTheNextLogin()
        {
            var screen = Dashboard(bank);
            screen.Tap("profilepage");
            Assert.Contains("asha.rao@example.com", screen.Tap("Update E-mail"));
            screen.Type("updateemail", "asha.new@example.com");

            var done = screen.Tap("Submit");

            Assert.Contains("== Popup: SuccessPopup", done);
            Assert.Contains("Send Successfully", done);
            Assert.Equal("asha.new@example.com", bank.Bank.ByCustNo("100001").EmailId);
            screen = Dashboard(bank);
            screen.Tap("profilepage");
            Assert.Contains("[entry oldemail: asha.new@example.com]", screen.Tap("Update E-mail"));
        }

        [Fact]
        public void EditProfileOffersItsOptionsAndThePictureTakenIsShownInTheFlyoutAfterARestart()
        {
            var screen = Dashboard(bank);
            screen.Tap("Menu");
            var options = screen.Tap("My Profile");
            Assert.Contains("== EditProfileScreen", options);
            Assert.Contains("(o) Change Profile Picture", options);
            Assert.Contains("( ) Show MMID", options);
            screen.Toggle("Update Emial-ID");
            Assert.Contains("== UpdateEmailScreen", screen.Tap("Continue"));
            screen.Tap("backbutton");
            screen.Tap("backbutton");

            screen.Tap("Menu");
            Assert.Contains("[Capture] [Choose From Gallery] [Remove]", screen.Tap("img"));
            screen.Answer("Capture");

            var picture = SecureStorage.GetAsync("ProfilePic").Result;
            Assert.True(System.IO.File.Exists(picture));
            var restarted = AppHarness.Start();
            restarted.Type("mpinOne", "1234");
            restarted.Back();
            var flyout = restarted.Tap("Menu");
            Assert.Contains($"[image img] (picture {System.IO.Path.GetFileName(picture)} 64x64)", flyout);
        }

        [Fact]
        public void ShowMmidShowsTheMmidOfTheChosenAccountFromTheFlyoutAndFromEditProfile()
        {
            var current = bank.Bank.ByCustNo("100001").Accounts.Single(a => a.Type == "CAA");
            var screen = Dashboard(bank);
            screen.Tap("Menu");
            screen.Tap("Show MMID");
            screen.Pick("accountlist", current.Number);

            var popup = screen.Tap("Show MMID");

            Assert.Contains("== Popup: ShowMmidPopup", popup);
            Assert.Contains("Your MMID\n" + current.Mmid, popup);
            screen.Tap("OK");
            screen.Tap("backbutton");
            screen.Tap("Menu");
            screen.Tap("My Profile");
            screen.Toggle("Show MMID");
            screen.Tap("Continue");
            screen.Pick("accountlist", bank.Bank.ByCustNo("100001").Primary.Number);
            Assert.Contains(bank.Bank.ByCustNo("100001").Primary.Mmid, screen.Tap("Show MMID"));
        }

        [Fact]
        public void AccountAggregatorConsentApprovedAtTheAggregatorFetchesTheAccountsData()
        {
            var asha = bank.Bank.ByCustNo("100001");
            var screen = Dashboard(bank);
            screen.Tap("othersevices");
            Assert.Contains("items: OneMoney | Finvu", screen.Tap("Account Aggregator"));
            screen.Pick("account", "OneMoney");
            var consent = screen.Tap("Proceed");
            Assert.Contains("== WebRedirectionPage", consent);
            Assert.Contains("Consent request from OblaVo Bank for 9876543210@onemoney", consent);
            Assert.Contains($"Data from {DateTime.Now.AddYears(-1):dd MMM yyyy} to {DateTime.Now:dd MMM yyyy}", consent);
            Assert.Equal("PENDING", bank.Bank.AaConsents.Single().Status);
            Assert.Contains("== WebRedirectionPage", screen.Wait(TimeSpan.FromSeconds(20))); // still pending: it keeps asking

            screen.Tap("Approve");
            Assert.Contains("== AAStatementResult", screen.Wait(TimeSpan.FromSeconds(20)));
            var data = screen.Tap("Fetch Account Details");

            Assert.Contains("== AccountAggregaterDataFetch", data);
            foreach (var account in asha.Accounts)
                Assert.Contains("XXXXXXXXXXX" + account.Number.Substring(11) + "\n  " + (account.Type == "CAA" ? "CURRENT" : "SAVINGS")
                    + "\n  " + account.Balance.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), data);
            var approved = bank.Bank.AaConsents.Single();
            Assert.Equal(("APPROVED", "100001"), (approved.Status, approved.CustNo));
            Assert.NotNull(approved.FiSessionId);
        }

        // Rules and error paths of the jobs above.

        [Fact]
        public void AnEmailThePageRejectsOrTheBankAlreadyHasIsNotSaved()
        {
            var screen = Dashboard(bank);
            screen.Tap("profilepage");
            screen.Tap("Update E-mail");
            screen.Type("updateemail", "asha.rao@");
            var rejected = screen.Tap("Submit");
            Assert.Contains("== UpdateEmailScreen", rejected);
            Assert.DoesNotContain("== Popup", rejected);

            screen.Type("updateemail", "asha.rao@example.com");
            var same = screen.Tap("Submit");

            Assert.Contains("The new Email-ID is the same as the existing one", same);
            Assert.Equal("asha.rao@example.com", bank.Bank.ByCustNo("100001").EmailId);
            Assert.DoesNotContain(bank.Bank.Notifications, n => n.Text.Contains("Email-ID"));
            screen.Answer("OK");
        }

        [Fact]
        public void AccountAggregatorNeedsAnAggregatorAndARejectedConsentEndsThePolling()
        {
            var screen = Dashboard(bank);
            screen.Tap("othersevices");
            screen.Tap("Account Aggregator");
            Assert.Contains("Please select your Account aggregater", screen.Tap("Proceed"));
            Assert.Empty(bank.Bank.AaConsents);

            screen.Pick("account", "Finvu");
            screen.Tap("Proceed");
            screen.Tap("Reject");
            var ended = screen.Wait(TimeSpan.FromSeconds(20));

            Assert.Contains("You have rejected the consent request", ended);
            Assert.Contains("== DashboardScreen", ended);
            Assert.Equal("REJECTED", bank.Bank.AaConsents.Single().Status);
            Assert.Null(bank.Bank.AaConsents.Single().Id);
        }
    }
}
