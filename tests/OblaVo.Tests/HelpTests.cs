using System;
using System.Linq;
using Xamarin.Forms.TextPlatform;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class HelpTests
    {
        readonly BankFixture bank;
        public HelpTests(BankFixture bank) => this.bank = bank.Reset();

        static TextScreen Dashboard(BankFixture bank, string custNo = "100001")
        {
            var screen = AppHarness.Login(bank, custNo);
            screen.Back(); // the banners after login
            return screen;
        }

        static TextScreen LoginScreen(BankFixture bank)
        {
            AppHarness.FreshDevice();
            OblaVo.Helpers.Settings.IsLogin = true;
            Xamarin.Essentials.SecureStorage.SetAsync("UserName", "Asha Rao");
            return AppHarness.Start();
        }

        [Fact]
        public void FaqsFromTheLoginScreenAndTheFlyoutShowTheBanksQuestionsAndAnswers()
        {
            var faq = bank.Bank.Faqs[1];
            var screen = LoginScreen(bank);
            var list = screen.Tap("FAQ's");
            Assert.Contains("== Faq", list);
            Assert.All(bank.Bank.Faqs, f => Assert.Contains("[" + f.Que + "]", list));
            Assert.DoesNotContain(faq.Ans, list);
            Assert.Contains(faq.Ans, screen.Tap(faq.Que));
            Assert.Contains("== LoginScreen", screen.Back());

            screen = Dashboard(bank);
            screen.Tap("Menu");
            Assert.Contains("[" + faq.Que + "]", screen.Tap("FAQ's"));
            Assert.Contains("== DashboardScreen", screen.Tap("backbutton"));
            screen.Tap("othersevices");
            Assert.Contains("== Faq", screen.Tap("FAQ"));
        }

        [Fact]
        public void HelpFromTheLoginScreenCallsMailsAndOpensTheFaqsAndContactFromTheFlyoutReturnsToTheDashboard()
        {
            var screen = LoginScreen(bank);
            Assert.Contains("== ContactUsScreen", screen.Tap("Help"));
            Assert.Contains("== Opened: tel:000-00000000 ==", screen.Tap("Call Us"));
            Assert.Contains("== Opened: mailto:customercare@contoso.example ==", screen.Tap("Email Us"));
            Assert.Contains("[" + bank.Bank.Faqs[0].Que + "]", screen.Tap("FAQ's"));
            Assert.Contains("== ContactUsScreen", screen.Back());
            Assert.Contains("== LoginScreen", screen.Back());
            Assert.Contains("== Opened: https://wa.me/910000000000?text=Hi ==", screen.Tap("WhatsApp Banking"));

            screen = Dashboard(bank);
            screen.Tap("Menu");
            screen.Tap("Contact Us");
            screen.Tap("FAQ's");
            Assert.Contains("== ContactUsScreen", screen.Tap("backbutton"));
            Assert.Contains("== DashboardScreen", screen.Back());
        }

        [Fact]
        public void LocateUsFindsAnAtmAndABranchByStateAndCityAndOpensTheMapAndTheDialer()
        {
            var atm = bank.Bank.Atms.Single(a => a.Branch == "MG Road ATM");
            var branch = bank.Bank.Branches.Single(b => b.BranchName == "Hyderabad Abids");
            var screen = Dashboard(bank);
            screen.Tap("Menu");
            screen.Tap("Locate Us");
            Assert.Contains("items: Maharashtra | Telangana", screen.Tap("Locate ATM"));
            Assert.Contains("[picker cityPicker \"City\": ] items: Mumbai | Pune", screen.Pick("statePicker", "Maharashtra"));
            Assert.Contains("items: MG Road ATM | Shivajinagar ATM", screen.Pick("cityPicker", "Pune"));

            var view = screen.Pick("branchPicker", atm.Branch);

            Assert.Contains("== ATMViewScreen", view);
            Assert.Contains(atm.Address, view);
            Assert.Contains($"== Opened: geo:{atm.Lattitude},{atm.Longitude}?q={atm.Lattitude},{atm.Longitude}(MG%20Road%20ATM) ==", screen.Tap("Show On Map"));
            Assert.Contains("== Opened: tel:" + atm.Telephone, screen.Tap(atm.Telephone));
            screen.Tap("backbutton");
            screen.Pick("statePicker", "Telangana");
            screen.Pick("cityPicker", "Hyderabad");
            var second = screen.Pick("branchPicker", "Abids ATM") + screen.Tap("backbutton"); // a second search opens the ATM picked, once
            Assert.Matches("(?s)^== ATMViewScreen.*4 Lake View, Abids.*\n== ATMLoacteScreen", second);
            screen.Back();

            screen.Tap("Locate Branch");
            screen.Pick("statePicker", branch.State);
            Assert.Contains("items: Hyderabad\n", screen.Pick("cityPicker", branch.City) + "\n");
            var branchView = screen.Pick("branchPicker", branch.BranchName);
            Assert.Contains("== BranchViewScreen", branchView);
            Assert.Contains(branch.BranchCode + "\n", branchView);
            Assert.Contains(branch.IfscCode, branchView);
            Assert.Contains("Branch address:\n" + branch.Address + "\n", branchView);
        }

        [Fact]
        public void NotificationsShowTheCustomersOwnNotificationsNewestFirst()
        {
            var screen = Dashboard(bank);
            screen.Tap("othersevices");

            var list = screen.Tap("Notifications");

            var own = bank.Bank.Notifications.Where(n => n.CustNo == "100001").OrderByDescending(n => n.Date).Select(n => n.Text).ToList();
            Assert.Equal(2, own.Count);
            Assert.True(list.IndexOf(own[0]) >= 0 && list.IndexOf(own[0]) < list.IndexOf(own[1]), list);
            Assert.All(bank.Bank.Notifications.Where(n => n.CustNo != "100001"), n => Assert.DoesNotContain(n.Text, list));
        }

        [Fact]
        public void BannersFromTheBankShowOnceAfterLoginAndTurnEveryThreeSeconds()
        {
            var screen = AppHarness.Login(bank);
            Assert.Contains("== Popup: AdvertisementPopup ==\n[tap StackLayout]\n- (picture 320x120: Home loans from 8.40% p.a. - apply in the app)", screen.Render());
            Assert.Contains("(picture 320x120: Open a fixed deposit online in two minutes)", screen.Wait(TimeSpan.FromSeconds(3)));
            Assert.Equal(2, bank.Bank.Banners["DALLAVEX"].Count);

            screen.Back();
            screen.Tap("Menu");
            var home = screen.Tap("Home");

            Assert.Contains("== DashboardScreen", home);
            Assert.DoesNotContain("AdvertisementPopup", home);
        }

        [Fact]
        public void WebLinksOpenThroughTheLauncherAndKycServicesAreUnderDevelopment()
        {
            AppHarness.FreshDevice();
            var screen = AppHarness.Start(); // the welcome screen
            Assert.Contains("== Opened: https://ruralbank.example/privacypolicy ==", screen.Tap("Privacy Policy"));
            Assert.Contains("== Opened: https://ruralbank.example/ ==", screen.Tap("https://ruralbank.example/"));
            screen = LoginScreen(bank);
            Assert.Contains("== Opened: https://netbanking.bank.example/ ==", screen.Tap("Register/Login: GARNENO Net Banking"));
            Assert.Contains("== Opened: https://bank.example/apply-now ==", screen.Tap("Apply Loan"));

            screen = Dashboard(bank);
            screen.Tap("othersevices");
            Assert.Contains("== Opened: https://bank.example/digital-calendar ==", screen.Tap("Digital Calendar"));
            Assert.Contains("== Opened: https://bank.example/branch-locator ==", screen.Tap("Locate ATM / Branch"));
            Assert.Contains("This Service is Under Developement", screen.Tap("eKYC"));
            screen.Answer("OK");
            Assert.Contains("This Service is Under Developement", screen.Tap("vKYC"));
            screen.Answer("OK");
            screen.Tap("profilepage");
            Assert.Contains("== Opened: https://wa.me/910000000000?text=Hi ==", screen.Tap("WhatsApp Banking"));
            screen.Tap("Menu");
            Assert.Contains("== Opened: https://bank.example/about ==", screen.Tap("About Us"));
        }
    }
}
