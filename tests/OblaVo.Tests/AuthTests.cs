using Xamarin.Essentials;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class AuthTests
    {
        readonly BankFixture bank;
        public AuthTests(BankFixture bank) => this.bank = bank.Reset();

        [Fact]
        public void LoginWithMpinOpensTheDashboardWithTheCustomersAccounts()
        {
            var dashboard = AppHarness.Login(bank).Render();

            var asha = bank.Bank.ByCustNo("100001");
            Assert.Contains("== DashboardScreen", dashboard);
            Assert.Contains("100001", dashboard);
            Assert.Contains(asha.Primary.Number, dashboard);
            Assert.NotNull(asha.LastLogin);
            Assert.Equal(asha.AccessToken, SecureStorage.GetAsync("accessToken").Result);
        }

        [Fact]
        public void WrongMpinIsRefusedAndTheBoxesAreCleared()
        {
            var screen = AppHarness.Login(bank, mpin: "9999").Render();

            Assert.Contains("== Popup: ErrorPopup", screen);
            Assert.Contains("Invalid MPIN", screen);
            Assert.Contains("[entry mpinFour: ]", screen);
            Assert.Null(bank.Bank.ByCustNo("100001").AccessToken);
        }
    }
}
